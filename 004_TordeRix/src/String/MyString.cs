/*
 * Gathers static string helpers: joining IPv4 fields, expanding IPv6 text to eight fields, parsing
 * MAC addresses through MyRegex, converting between text, bytes and hex, and wrapping String.Split
 * and string.Join. Most helpers reject null or empty input by returning null. NormalizeIPv6
 * combines MyRegex.RegexString pattern tests with this class's own SplitWithoutEmptyString.
 * HexStringToByteArray and ByteArrayToHexString are extension methods that convert in opposite
 * directions, with upper-case output.
 */
using TordeRix.Regex;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TordeRix.String
{
    /// <summary>
    /// Failure paths return null, or "" for NormalizeIPv6, instead of throwing. Malformed hex still
    /// throws from the Convert call in HexStringToByteArray.
    /// </summary>
    public static class MyString
    {
        /// <summary>
        /// 合并为IPV4字符串
        /// </summary>
        /// <param name="field1">域1</param>
        /// <param name="field2">域2</param>
        /// <param name="field3">域3</param>
        /// <param name="field4">域4</param>
        public static string ToIpv4(string field1, string field2, string field3, string field4)
        {
            return string.Format("{0}.{1}.{2}.{3}", field1, field2, field3, field4);
        }

        /// <summary>
        /// 标准化IPv6地址字符串（以8个字段,用冒号分隔的16进制方式表示）
        /// </summary>
        /// <param name="ipv6">IPv6字符串</param>
        /// <returns>标准化IPv6地址字符串</returns>
        public static string NormalizeIPv6(string ipv6)
        {
            // 判断字符串是否为标准的IPV6字符串
            MatchCollection matches = null;
            // 含有16进制数字与冒号以外的字符时不是IPV6字符串
            if (MyRegex.RegexString(ipv6, "[^\\da-fA-F:]"))
            {
                return "";
            }

            // With no hex field, only input holding exactly one "::" is accepted, and it
            // becomes the all-zero address. Everything else gives "".
            if (!MyRegex.RegexString(ipv6, "[\\da-fA-F]+", out matches))
            {
                if (MyRegex.RegexString(ipv6, "::", out matches))
                {
                    if (1 == matches.Count)
                    {
                        return "0000:0000:0000:0000:0000:0000:0000:0000";
                    }
                }
                return "";
            }

            // 得到16进制字段的数量
            int colonNumber = matches.Count;
            // colonNumber holds the number of hex fields, not colons. With all 8 present the input
            // is returned unchanged, keeping its case and digit count, e.g. "fe80:0:0:0:0:0:0:1"
            // stays as it is.
            if (8 == colonNumber)
            {
                return ipv6;
            }

            // 判断是否已简化
            if (!MyRegex.RegexString(ipv6, "::", out matches))
            {
                return "";
            }

            // Two or more "::" give "", since the missing zero fields could not be placed.
            if (1 != matches.Count)
            {
                return "";
            }

            // 将简化部分替换为补零字段
            string str = ":";
            // One "0000:" is added per missing field. For "fe80::1" (2 fields) that makes six, and
            // the replace gives "fe80:0000:0000:0000:0000:0000:0000:1".
            for (int i = 0; i < 8 - colonNumber; i++)
            {
                str += "0000:";
            }
            ipv6 = ipv6.Replace("::", str);

            // 16进制字符串转换
            string[] fields = SplitWithoutEmptyString(ipv6, ':');
            ipv6 = "";
            for (int i = 0; i < fields.Length; i++)
            {
                // Each field is re-rendered as at least four upper-case hex digits, e.g. "1" gives
                // "0001" and "fe80" gives "FE80".
                ipv6 += Convert.ToInt32(fields[i], 16).ToString("X4") + ":";
            }

            // Removes the colon appended after the last field.
            ipv6 = ipv6.Trim(':');
            return ipv6;
        }

        /// <summary>
        /// 划分MAC地址
        /// </summary>
        /// <param name="mac">MAC地址</param>
        /// <param name="delemiter">分隔符，默认为冒号</param>
        /// <returns>划分好的BYTE数组</returns>
        public static byte[] AnalyzeMac(string mac,string delemiter=":")
        {
            byte[] result = null;
            // Parsing and validation are done by MyRegex.RegexMacAddress, using ":" as the
            // delimiter unless another is given; its bytes are returned only when it returns true.
            if(!TordeRix.Regex.MyRegex.RegexMacAddress(mac,delemiter,out result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// 普通字符串转Byte[]
        /// </summary>
        public static byte[] StringToByteArray(string srcString, Encoding encoding)
        {
            // Empty input gives null rather than an empty array, while ByteArrayToString turns an
            // empty array into "".
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            return encoding.GetBytes(srcString);
        }

        /// <summary>
        /// 字节数组转为普通字符串
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray, Encoding encoding)
        {
            // Only null is rejected; an empty array decodes to "".
            if (byteArray == null)
            {
                return null;
            }

            return encoding.GetString(byteArray);
        }

        /// <summary>
        /// 十六进制字符串转Byte[]
        /// </summary>
        public static byte[] HexStringToByteArray(this string hexString)
        {
            if (string.IsNullOrEmpty(hexString))
            {
                return null;
            }

            // An odd length gets a leading zero so every byte has two digits: "ABC" becomes
            // "0ABC", which gives {0x0A, 0xBC}.
            if (hexString.Length % 2 != 0)
            {
                hexString = "0"+hexString;
            }
            

            byte[] data = new byte[hexString.Length / 2];
            // Each pass reads the characters at i and i+1 into byte i/2; base-16 conversion
            // accepts both upper- and lower-case digits.
            for (int i = 0; i < hexString.Length; i += 2)
            {
                string hexUnit = string.Format("{0}{1}", hexString[i], hexString[i + 1]);
                data[i / 2] = Convert.ToByte(hexUnit, 16);
            }

            return data;
        }

        /// <summary>
        /// ByteArray转十六进制字符串
        /// </summary>
        public static string ByteArrayToHexString(this byte[] byteArray)
        {
            string str = "";
            for (int i = 0; i < byteArray.Length; i++)
            {
                // Each byte becomes two upper-case digits, so {0x0A, 0xBC} gives "0ABC" and an
                // empty array gives "". Converting "abc" to bytes and back therefore returns
                // "0ABC".
                str += byteArray[i].ToString("X2");
            }
            return str;
        }

        /// <summary>
        /// 拆分字符串
        /// </summary>
        /// <param name="srcString">待拆分的字符串</param>
        /// <param name="delimiter">分隔符</param>
        /// <returns>拆分后的字符数组</returns>
        public static string[] Split(string srcString, char delimiter, StringSplitOptions options = StringSplitOptions.None)
        {
            // Null or empty input gives null, not an empty array. With the default None, empty
            // entries are kept: "a,,b" split on ',' gives "a", "", "b".
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            char[] seperate = { delimiter };

            return srcString.Split(seperate, options);
        }

        /// <summary>
        /// 拆分字符串
        /// </summary>
        /// <param name="srcString">待拆分的字符串</param>
        /// <param name="delimiterString">分隔符</param>
        /// <returns>拆分后的字符数组</returns>
        public static string[] Split(string srcString, string delimiterString, StringSplitOptions options = StringSplitOptions.None)
        {
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            string[] seperate = { delimiterString };

            // Splits on the whole delimiterString, e.g. "a--b" on "--" gives "a", "b".
            return srcString.Split(seperate, options);
        }

        /// <summary>
        /// 分割字符串，带空字符串的分割
        /// </summary>
        /// <param name="srcString">被分割字符串</param>
        /// <param name="delimiters">分隔符</param>
        /// <returns>分割后的字符串数组</returns>
        public static string[] SplitWithEmptyString(string srcString, params char[] delimiters)
        {
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            // If no delimiters are passed, String.Split treats white space as the separator.
            return srcString.Split(delimiters);
        }

        /// <summary>
        /// 分割字符串，不带空字符串的分割
        /// </summary>
        /// <param name="srcString">被分割字符串</param>
        /// <param name="delimiters">分隔符</param>
        /// <returns>分割后的字符串数组</returns>
        public static string[] SplitWithoutEmptyString(string srcString, params char[] delimiters)
        {
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            char[] cds = new char[delimiters.Length];
            Array.Copy(delimiters, cds, delimiters.Length);

            // Entries between adjacent delimiters are dropped: "a::b" on ':' gives "a", "b".
            // NormalizeIPv6 uses this overload.
            return srcString.Split(cds, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 分割字符串，带空字符串的分割
        /// </summary>
        /// <param name="srcString">被分割字符串</param>
        /// <param name="delimiterStrings">分隔符</param>
        /// <returns>分割后的字符串数组</returns>
        public static string[] SplitWithEmptyString(string srcString, params string[] delimiterStrings)
        {
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            string[] ds = new string[delimiterStrings.Length];
            Array.Copy(delimiterStrings, ds, delimiterStrings.Length);

            // Splits on whole strings and keeps empty entries: "a||b" on "|" gives "a", "", "b".
            return srcString.Split(delimiterStrings, StringSplitOptions.None);
        }

        /// <summary>
        /// 分割字符串，不带空字符串的分割
        /// </summary>
        /// <param name="srcString">被分割字符串</param>
        /// <param name="delimiterStrings">分隔符</param>
        /// <returns>分割后的字符串数组</returns>
        public static string[] SplitWithoutEmptyString(string srcString, params string[] delimiterStrings)
        {
            if (string.IsNullOrEmpty(srcString))
            {
                return null;
            }

            string[] ds = new string[delimiterStrings.Length];
            Array.Copy(delimiterStrings, ds, delimiterStrings.Length);

            // Same as the overload above, except that empty entries are removed.
            return srcString.Split(delimiterStrings, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 将字符串数组连接成字符串
        /// </summary>
        /// <param name="array">被连接成字符串的字符串数组</param>
        /// <param name="delimiter">连接用分隔符</param>
        /// <returns>连接后的字符串</returns>
        public static string Join(string[] array, char delimiter)
        {
            // A null or empty array gives null rather than ""; string.Join writes null elements as
            // empty text.
            if (array == null || array.Length == 0)
            {
                return null;
            }

            // The char becomes a one-character separator, so "a" and "b" joined with '-' give
            // "a-b".
            string interval = new string(delimiter, 1);

            return string.Join(interval, array);
        }

        /// <summary>
        /// 将字符串数组连接成字符串
        /// </summary>
        /// <param name="array">被连接成字符串的字符串数组</param>
        /// <param name="delimiter">连接用分隔符</param>
        /// <returns>连接后的字符串</returns>
        public static string Join(string[] array, string delimiter)
        {
            // Unlike the char overload, this one also returns null when the delimiter is null.
            if (array == null || array.Length == 0 || delimiter == null)
            {
                return null;
            }

            return string.Join(delimiter, array);
        }
    }
}
