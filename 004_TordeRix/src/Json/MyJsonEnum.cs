using System;

namespace TordeRix.Json
{
    public enum TokenType
    {
        /// <summary>
        /// tokenEndOfStream is 0, so a default TokenType reads as end of stream.
        /// </summary>
        tokenEndOfStream = 0,
        tokenObjectBegin,
        tokenObjectEnd,
        tokenArrayBegin,
        tokenArrayEnd,
        tokenString,
        tokenNumber,
        tokenTrue,
        tokenFalse,
        tokenNull,
        tokenArraySeparator,
        tokenMemberSeparator,
        tokenError
    };

    public enum ValueType
    {
        /// <summary>
        /// unknownValue is -1, so a default ValueType is nullValue.
        /// </summary>
        unknownValue = -1,
        nullValue = 0,  ///< 'null' value
        int64Value,     ///< signed integer value
        doubleValue,    ///< double value
        stringValue,    ///< UTF-8 string value
        booleanValue,   ///< bool value
        arrayValue,     ///< array value (ordered list)
        objectValue     ///< object value (collection of name/value pairs).
    };
}
