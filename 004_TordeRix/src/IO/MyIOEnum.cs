/*
 * Declares enums for trace severity and for handling a file as bytes, lines or text when reading,
 * writing or appending; values count from zero.
 */
namespace TordeRix.IO
{
    /// <summary>
    ///  文件输出类型
    /// </summary>
    public enum _TraceType
    {
        Info = 0,
        Warning,
        Error,

    }
    public enum _FileReadType
    {
        AllBytes = 0,
        AllLines,
        AllText
    }
    public enum _FileWriteType
    {
        AllBytes = 0,
        AllLines,
        AllText
    }
    public enum _FileAppendType
    {
        AllBytes = 0,
        AllLines,
        AllText
    }
}
