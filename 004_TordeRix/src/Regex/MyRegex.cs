/*
 * Checks strings against regular expressions and, for IP and MAC addresses, turns the matched text
 * into bytes. Every check goes through RegexString, which builds a new Regex on each call and
 * reports whether it matched, optionally handing back the Match or MatchCollection. The
 * character-class checks first search for any forbidden character, then count the allowed ones
 * where a length is asked for. No state is kept between calls, and patterns without ^ and $ accept
 * the wanted text anywhere inside a longer string.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TordeRix.Regex
{
    public static class MyRegex
    {
        /// <summary>
        /// 匹配信息
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="strRegex"></param>
        /// <param name="regOption"></param>
        /// <returns></returns>
        public static bool RegexString(string strContent, string strRegex, RegexOptions regOption = RegexOptions.None)
        {
            // A null pattern or null content makes the Regex library throw ArgumentNullException,
            // and a malformed pattern throws ArgumentException; no caller in this class catches
            // these, so they reach the caller instead of becoming false.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRegex, regOption);
            if (regex.Match(strContent).Success)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 匹配信息
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="strRegex"></param>
        /// <param name="match"></param>
        /// <param name="regOption"></param>
        /// <returns></returns>
        public static bool RegexString(string strContent, string strRegex, out Match match, RegexOptions regOption = RegexOptions.None)
        {
            match = null;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRegex, regOption);
            // Match never returns null: a failed search gives an unsuccessful Match with empty
            // groups, so callers test the return value before reading Groups.
            match = regex.Match(strContent);
            if (match.Success)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 匹配信息
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="strRegex"></param>
        /// <param name="matches">匹配结果</param>
        /// <param name="regOption"></param>
        /// <returns></returns>
        public static bool RegexString(string strContent, string strRegex, out MatchCollection matches, RegexOptions regOption = RegexOptions.None)
        {
            matches = null;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strRegex, regOption);
            matches = regex.Matches(strContent);
            if (0 < matches.Count)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否仅包含数字
        /// </summary>
        /// <param name="content"></param>
        /// <param name="count"> -1: 不限制长度 | N: 符合N个数字的字符串 </param>
        /// <param name="system"> 数字表示法 8 进制 | 10 进制 | 16进制 </param>
        /// <returns></returns>
        public static bool RegexOnlyNumber(string content, int count = -1, int system = 10)
        {
            // Each supported base sets a one-digit class and its complement. Bases 2, 8, 10 and 16
            // are accepted and any other base returns false; the hexadecimal class takes only
            // upper-case letters, so "1F" passes and "1f" fails.
            string strRegex = "";
            string strRegexNot = "";

            //十进制
            if (10 == system)
            {
                strRegex = "[0-9]";
                strRegexNot = "[^0-9]";
            }
            //二进制
            else if (2 == system)
            {
                strRegex = "[0-1]";
                strRegexNot = "[^0-1]";
            }
            //八进制
            else if (8 == system)
            {
                strRegex = "[0-7]";
                strRegexNot = "[^0-7]";
            }
            //十六进制
            else if (16 == system)
            {
                strRegex = "[0-9A-F]";
                strRegexNot = "[^0-9A-F]";
            }
            else
                return false;

            //不匹配
            if (RegexString(content, strRegexNot))
                return false;

            // Once the complement search finds nothing, every character is an allowed digit, so
            // each match of the one-character pattern is one character and the match count equals
            // the string length. An empty string has no matches and returns false.
            MatchCollection matchs = null;

            //匹配
            if (!RegexString(content, string.Format("({0})", strRegex), out matchs))
                return false;

            //没有匹配
            if (matchs == null || matchs.Count == 0)
                return false;

            //匹配
            if (-1 == count)
            {
                return true;
            }

            //个数不等
            if (count != matchs.Count)
                return false;

            // Reached only when count equals the length, e.g. count 3 accepts "123" and rejects
            // "1234".
            return true;
        }

        /// <summary>
        /// 是否仅包含字母
        /// </summary>
        /// <param name="content"></param>
        /// <param name="count">长度，-1 不校验长度</param>
        /// <returns></returns>
        public static bool RegexOnlyLetter(string content, int count = -1)
        {
            // Only ASCII letters count, so accented or other-script letters are rejected; the
            // steps and the exact-length rule match RegexOnlyNumber, and an empty string returns
            // false.
            string strRegex = "[a-zA-Z]";
            string strRegexNot = "[^a-zA-Z]";

            //不匹配
            if (RegexString(content, strRegexNot))
                return false;

            MatchCollection matchs = null;

            //匹配
            if (!RegexString(content, string.Format("({0})", strRegex), out matchs))
                return false;

            //没有匹配
            if (matchs == null || matchs.Count == 0)
                return false;

            //匹配
            if (-1 == count)
            {
                return true;
            }

            //个数不等
            if (count != matchs.Count)
                return false;

            return true;
        }

        /// <summary>
        /// 是否可以作为用户名使用
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool RegexNumberLetter(string content)
        {
            // Only the complement is searched, so an empty string holds no forbidden character and
            // returns true, unlike the digit and letter checks.
            string strRegexNot = "[^a-zA-Z0-9]";


            //不匹配
            if (RegexString(content, strRegexNot))
                return false;

            //匹配
            return true;
        }

        public static bool RegexNamedString(string content)
        {
            // Same rule as RegexNumberLetter with the underscore also allowed, e.g. "user_1"
            // passes and "user-1" fails; an empty string returns true.
            string strRegexNot = "[^a-zA-Z0-9_]";


            //不匹配
            if (RegexString(content, strRegexNot))
                return false;

            //匹配
            return true;
        }

        /// <summary>
        /// type 0 looks for IPv4 and type 1 for IPv6; any other type returns false with an empty
        /// output.
        /// </summary>
        public static bool RegexIPAddress(string ipcontent, out string wholeIpAddress, int type = 0)
        {
            wholeIpAddress = "";

            string strRegex = "";
            Match match = null;
            if (type == 0)
            {
                // Unanchored, so the address may sit inside longer text. Each octet alternative
                // covers 0 to 255, and [01]?\d\d? also takes leading zeros such as 007.
                strRegex = @"((2[0-4]\d|25[0-5]|[01]?\d\d?)\.){3}(2[0-4]\d|25[0-5]|[01]?\d\d?)";
                if (!RegexString(ipcontent, strRegex, out match))
                    return false;

                wholeIpAddress = match.Groups[0].Value;
                return true;
            }
            else if (1 == type)
            {
                // The alternatives cover the full eight-group form and forms with one "::" in
                // various positions; it is unanchored, so group 0 holds only the matched part of
                // the text.
                strRegex = @"(([\da-fA-F]{1,4}:){7}([\da-fA-F]{1,4}))|::([\da-fA-F]{1,4}:){0,6}([\da-fA-F]{1,4})|([\da-fA-F]{1,4}:){1}:([\da-fA-F]{1,4}:){1,5}([\da-fA-F]{1,4})|([\da-fA-F]{1,4}:){2}:([\da-fA-F]{1,4}:){1,4}([\da-fA-F]{1,4})|([\da-fA-F]{1,4}:){3}:([\da-fA-F]{1,4}:){1,3}([\da-fA-F]{1,4})|([\da-fA-F]{1,4}:){4}:([\da-fA-F]{1,4}:){1,2}([\da-fA-F]{1,4})|([\da-fA-F]{1,4}:){5}:([\da-fA-F]{1,4}:)([\da-fA-F]{1,4})|([\da-fA-F]{1,4}:){1,7}:(([\da-fA-F]{1,4})?)"; // IPv6
                if (!RegexString(ipcontent, strRegex, out match))
                    return false;

                wholeIpAddress = match.Groups[0].Value;
            }
            else
                return false;

            return true;
        }

        public static bool RegexOnlyIPAddress(string ipcontent, out byte[] ipArray, int type = 0)
        {

            string strRegex = "";
            //匹配 IPv4
            if (type == 0)
            {
                // Allocated before matching, so a failed IPv4 match returns false with four zero
                // bytes rather than null.
                ipArray = new byte[4];
                // Anchored with ^ and $, so the whole string must be exactly four dotted octets,
                // each 0 to 255, with one capture group per octet; group 0 plus these four gives
                // the 5 checked below.
                strRegex = @"^(2[0-4]\d|25[0-5]|[01]?\d\d?)\.(2[0-4]\d|25[0-5]|[01]?\d\d?)\.(2[0-4]\d|25[0-5]|[01]?\d\d?)\.(2[0-4]\d|25[0-5]|[01]?\d\d?)$";

                Match match = null;
                if (!RegexString(ipcontent, strRegex, out match))
                    return false;

                if (5 != match.Groups.Count)
                    return false;

                // Each group holds decimal text within 0 to 255, which Convert.ToByte parses; e.g.
                // "192" becomes 0xC0.
                ipArray[0] = Convert.ToByte(match.Groups[1].Value);
                ipArray[1] = Convert.ToByte(match.Groups[2].Value);
                ipArray[2] = Convert.ToByte(match.Groups[3].Value);
                ipArray[3] = Convert.ToByte(match.Groups[4].Value);

                return true;
            }
            else if (1 == type)
            {
                // The text is passed through NormalizeIPv6 before the anchored pattern below,
                // which accepts only eight colon-separated groups of one to four hex digits and no
                // "::".
                ipcontent = String.MyString.NormalizeIPv6(ipcontent);
                // Sixteen bytes, two per group, allocated before matching so a failed match
                // returns false with a zeroed array.
                ipArray = new byte[16];
                // 匹配 IPv6
                strRegex = @"^([\da-fA-F]{1,4}):([\da-fA-F]{1,4}):([\da-fA-F]{1,4}):([\da-fA-F]{1,4}):([\da-fA-F]{1,4}):([\da-fA-F]{1,4}):([\da-fA-F]{1,4}):([\da-fA-F]{1,4})$";

                Match match = null;
                if (!RegexString(ipcontent, strRegex, out match))
                    return false;

                if (9 != match.Groups.Count)
                    return false;

                //将" FF15:43BC:41:3BB:0:1111:AFFC:FF12"转化为字节数组
                for (int i = 0; i < 8; i++)
                {
                    // Each group is parsed as hex and reformatted to four upper-case digits, then
                    // split into high and low bytes; e.g. "41" becomes 65, then "0041", giving
                    // bytes 0x00 and 0x41.
                    string bitstr = Convert.ToInt32(match.Groups[i + 1].Value, 16).ToString("X4");
                    string bitstrh = bitstr.Substring(0, 2);
                    string bitstrl = bitstr.Substring(2, 2);
                    ipArray[i * 2] = Convert.ToByte(bitstrh, 16);
                    ipArray[i * 2 + 1] = Convert.ToByte(bitstrl, 16);
                }
            }
            else
            {
                // An unknown type leaves the output null.
                ipArray = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 匹配 MAC 地址
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="delimeter"></param>
        /// <param name="macArray"></param>
        /// <returns></returns>
        public static bool RegexMacAddress(string mac, string delimeter, out byte[] macArray)
        {
            // The output is a six-byte array on every path, zeroed on every false return.
            macArray = new byte[6];
            Array.Clear(macArray, 0, macArray.Length);

            // 匹配 MAC 地址
            string strRegex = string.Format("([0-9A-Fa-f][0-9A-Fa-f]){0}([0-9A-Fa-f][0-9A-Fa-f]){0}([0-9A-Fa-f][0-9A-Fa-f]){0}([0-9A-Fa-f][0-9A-Fa-f]){0}([0-9A-Fa-f][0-9A-Fa-f]){0}([0-9A-Fa-f][0-9A-Fa-f])", delimeter);

            // The delimiter goes into the pattern unescaped, so regex metacharacters in it act as
            // pattern syntax. An empty delimiter matches "001A2B3C4D5E". Upper- and lower-case hex
            // both match, and the match is unanchored.
            Match match = null;
            if (!RegexString(mac, strRegex, out match))
                return false;

            if (7 != match.Groups.Count)
                return false;

            for (int i = 1; i < match.Groups.Count; i++)
            {
                try
                {
                    // Each matched pair is two hex digits. Should parsing still fail, the catch
                    // turns that into false with a zeroed array.
                    macArray[i - 1] = Convert.ToByte(match.Groups[i].Value, 16);
                }
                catch
                {
                    Array.Clear(macArray, 0, macArray.Length);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 匹配域名：以点分隔的至少两段，每段由字母、数字和连字符组成
        /// </summary>
        public static bool RegexDomain(string domain)
        {
            // Anchored, so the whole string must be two or more dot-separated labels of ASCII
            // letters, digits or hyphens; a name without a dot fails.
            string strRegex = @"^[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)+$";
            return RegexString(domain, strRegex);
        }

        /// <summary>
        /// 匹配电子邮件地址：账号@域名，成功时输出账号与域名
        /// </summary>
        public static bool RegexEmailAddress(string email, out string account, out string domain)
        {
            account = "";
            domain = "";

            // Group 1 is the account before the single @ and group 2 is everything after it; the
            // domain part is then checked separately by RegexDomain.
            string strRegex = @"^([a-zA-Z0-9_.+-]+)@([^@]+)$";
            Match match = null;
            if (!RegexString(email, strRegex, out match))
                return false;

            if (!RegexDomain(match.Groups[2].Value))
                return false;

            // The outputs are set only after both checks pass, so they stay empty on any false
            // return.
            account = match.Groups[1].Value;
            domain = match.Groups[2].Value;
            return true;
        }

        /// <summary>
        /// 匹配手机号码：以1开头的11位数字
        /// </summary>
        public static bool RegexPhoneNumber(string phoneNumber)
        {
            // Anchored: exactly eleven ASCII digits with the first being 1; spaces, dashes or a
            // country prefix make it fail.
            string strRegex = @"^1[0-9]{10}$";
            return RegexString(phoneNumber, strRegex);
        }

        /// <summary>
        /// 匹配居民身份证号码
        /// </summary>
        /// <param name="idCard"></param>
        /// <param name="type"> 1: 18位（17位数字加数字或X） | 其他: 15位数字 </param>
        public static bool RegexIdentifiedCard(string idCard, int type = 1)
        {
            // Type 1 expects seventeen digits and a final digit or upper-case X, so a lower-case x
            // fails; any other type expects fifteen digits. Only the shape is checked, not any
            // checksum.
            string strRegex = (1 == type) ? @"^[0-9]{17}[0-9X]$" : @"^[0-9]{15}$";
            return RegexString(idCard, strRegex);
        }
    }
}
