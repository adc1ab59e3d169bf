/*
 * Turns image file names into rows of a person-import CSV by way of a name pattern written as
 * three-character "%NN" codes, each naming one person field or the underscore separator.
 * GetCurNameFields parses a pattern into curNameFiledStringFormat. GetHeaderString writes the
 * fixed 23-column header and fills nameFiledStringFormat with the column order. GetImageNameString
 * then splits each file name, lines its pieces up with the pattern by position, and fills every
 * column from the matching piece or from a default. Calls must run in that order:
 * GetCurNameFields, then GetHeaderString, then GetImageNameString once per file;
 * SetFormatStringSample and the label/enum helpers only read the parsed pattern.
 */
using System;
namespace MINENEX.Tools.PFTemplateCreator
{
    using System.Collections.Generic;

    /// <summary>
    /// 命名格式枚举
    /// </summary>
    public enum EM_NAME_FILED
    {
        /// <summary>
        /// The integer values are the two digits used in "%NN" pattern codes: Index is 10 and Code
        /// is 11, then each later member counts up by one (Name is 14, so "%14"), up to Status at
        /// 27. UnderLine breaks the sequence at 99.
        /// </summary>
        Index = 10,
        Code = 11,               //人员编号
        CertificationType,       //证件类型
        PersonType,              //人员类型
        Name,                    //姓名
        Sex,                     //性别
        BirthDate,               //生日
        AccessGroup,             //权限组名称
        Department,              //部门
        Country,                 //国家
        Province,                //省份
        City,                    //城市
        CardNo,                  //卡号
        CardDeadline,            //卡号有效时间  
        Floor,                   //楼层
        CertificationNo,         //证件号
        CustomInfo,              //备注项
        Status,                  //人员启用状态(0禁用,1启用，默认1)
        /// <summary>
        /// Separator code "%99": in a pattern it marks the place of an underscore between two name
        /// pieces, and in rows and samples it ends up as a comma.
        /// </summary>
        UnderLine = 99,
    }

    /// <summary>
    /// Holds one parsed pattern plus the column order, so one instance serves one pattern; the
    /// static default pattern parses into 21 codes, Code through City each separated by UnderLine.
    /// </summary>
    public class MyStringFormat
    {
        /// <summary>
        /// Written into the code column by GetImageNameString when the pattern has no Code field;
        /// nothing in this class changes it after construction.
        /// </summary>
        public int lineNum = 1;
        /// <summary>
        /// 默认命名格式
        /// </summary>
        public static readonly string PERSON_FACE_FORMAT_STRING = "%11%99%12%99%13%99%14%99%15%99%16%99%17%99%18%99%19%99%20%99%21";

        /// <summary>
        /// Column order for the 17 data fields, filled by GetHeaderString; GetImageNameString reads
        /// it by position 0 to 16, so it must be filled before the first row is built or those
        /// reads go out of range.
        /// </summary>
        public List<EM_NAME_FILED> nameFiledStringFormat = new List<EM_NAME_FILED>();

        /// <summary>
        /// The parsed current pattern, in file-name order and including the UnderLine entries. An
        /// empty list makes header, row and sample building return false.
        /// </summary>
        public List<EM_NAME_FILED> curNameFiledStringFormat = new List<EM_NAME_FILED>();

        /// <summary>
        /// 字段格式替换
        /// </summary>
        public Dictionary<EM_NAME_FILED, String> EnumToSampleStringDic = new Dictionary<EM_NAME_FILED, String>();

        public MyStringFormat()
        {
            // One sample value for each of the 19 enum members, so any code that GetCurNameFields
            // can accept has an entry for SetFormatStringSample; every value goes through the
            // translator except the separator.
            EnumToSampleStringDic[EM_NAME_FILED.Index] = Program.Translator.Do("1");
            EnumToSampleStringDic[EM_NAME_FILED.Name] = Program.Translator.Do("王二");
            EnumToSampleStringDic[EM_NAME_FILED.Sex] = Program.Translator.Do("男");
            EnumToSampleStringDic[EM_NAME_FILED.BirthDate] = Program.Translator.Do("2000-01-01");
            EnumToSampleStringDic[EM_NAME_FILED.Code] = Program.Translator.Do("编号");
            EnumToSampleStringDic[EM_NAME_FILED.CertificationType] = Program.Translator.Do("身份证");
            EnumToSampleStringDic[EM_NAME_FILED.PersonType] = Program.Translator.Do("默认内部人员(填1)");
            EnumToSampleStringDic[EM_NAME_FILED.AccessGroup] = Program.Translator.Do("默认权限组");
            EnumToSampleStringDic[EM_NAME_FILED.Department] = Program.Translator.Do("一级部门-二级部门");
            EnumToSampleStringDic[EM_NAME_FILED.Country] = Program.Translator.Do("中国");
            EnumToSampleStringDic[EM_NAME_FILED.Province] = Program.Translator.Do("浙江省");
            EnumToSampleStringDic[EM_NAME_FILED.City] = Program.Translator.Do("杭州市");
            EnumToSampleStringDic[EM_NAME_FILED.CardNo] = Program.Translator.Do("卡号");
            EnumToSampleStringDic[EM_NAME_FILED.CardDeadline] = Program.Translator.Do("2099-1-1");
            EnumToSampleStringDic[EM_NAME_FILED.Floor] = Program.Translator.Do("1层;2层(使用分号间隔)");
            EnumToSampleStringDic[EM_NAME_FILED.CertificationNo] = Program.Translator.Do("身份证号");
            EnumToSampleStringDic[EM_NAME_FILED.CustomInfo] = Program.Translator.Do("自定义描述");
            EnumToSampleStringDic[EM_NAME_FILED.Status] = Program.Translator.Do("人员启用状态(0禁用,1启用，默认1)");
            // Kept as a literal underscore so SetFormatStringSample can turn it into a column
            // comma.
            EnumToSampleStringDic[EM_NAME_FILED.UnderLine] = @"_";
        }

        /// <summary>
        /// 获取枚举中的字段
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public string GetNameFieldString(EM_NAME_FILED field)
        {
            // Maps a field to its untranslated label; Index and any other unlisted value give an
            // empty string. GetNameFieldEnum compares against translated labels, so the two only
            // round-trip when the translator leaves these labels unchanged.
            if (field == EM_NAME_FILED.Code)
            {
                return "人员编号";
            }
            else if (field == EM_NAME_FILED.CertificationType)
            {
                return "证件类型";
            }
            else if (field == EM_NAME_FILED.PersonType)
            {
                return "人员类型";
            }
            else if (field == EM_NAME_FILED.Name)
            {
                return "姓名";
            }
            else if (field == EM_NAME_FILED.Sex)
            {
                return "性别";
            }
            else if (field == EM_NAME_FILED.BirthDate)
            {
                return "出生日期";
            }
            else if (field == EM_NAME_FILED.AccessGroup)
            {
                return "权限组名称";
            }
            else if (field == EM_NAME_FILED.Department)
            {
                return "部门";
            }
            else if (field == EM_NAME_FILED.Country)
            {
                return "国家";
            }
            else if (field == EM_NAME_FILED.Province)
            {
                return "省份";
            }
            else if (field == EM_NAME_FILED.City)
            {
                return "城市";
            }
            else if (field == EM_NAME_FILED.CardNo)
            {
                return "卡号";
            }
            else if (field == EM_NAME_FILED.CardDeadline)
            {
                return "卡号有效时间";
            }
            else if (field == EM_NAME_FILED.Floor)
            {
                return "楼层";
            }
            else if (field == EM_NAME_FILED.CertificationNo)
            {
                return "证件号";
            }
            else if (field == EM_NAME_FILED.CustomInfo)
            {
                return "备注项";
            }
            else if (field == EM_NAME_FILED.Status)
            {
                return "启用状态";
            }
            else if (field == EM_NAME_FILED.UnderLine)
            {
                return "_";
            }
            // Reached for Index, whose label this chain does not hold.
            return "";
        }

        /// <summary>
        /// 获取字符串枚举中的字段
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public EM_NAME_FILED GetNameFieldEnum(string name)
        {
            // Compares the name with each translated label in turn; with the translator's own
            // output as input, it maps back to the field.
            if (name == Program.Translator.Do("人员编号")) { return EM_NAME_FILED.Code; }
            else if (name == Program.Translator.Do("证件类型")) { return EM_NAME_FILED.CertificationType; }
            else if (name == Program.Translator.Do("人员类型")) { return EM_NAME_FILED.PersonType; }
            else if (name == Program.Translator.Do("姓名")) { return EM_NAME_FILED.Name; }
            else if (name == Program.Translator.Do("性别")) { return EM_NAME_FILED.Sex; }
            else if (name == Program.Translator.Do("出生日期")) { return EM_NAME_FILED.BirthDate; }
            else if (name == Program.Translator.Do("权限组名称")) { return EM_NAME_FILED.AccessGroup; }
            else if (name == Program.Translator.Do("部门")) { return EM_NAME_FILED.Department; }
            else if (name == Program.Translator.Do("国家")) { return EM_NAME_FILED.Country; }
            else if (name == Program.Translator.Do("省份")) { return EM_NAME_FILED.Province; }
            else if (name == Program.Translator.Do("城市")) { return EM_NAME_FILED.City; }
            else if (name == Program.Translator.Do("卡号")) { return EM_NAME_FILED.CardNo; }
            else if (name == Program.Translator.Do("卡号有效时间")) { return EM_NAME_FILED.CardDeadline; }
            else if (name == Program.Translator.Do("楼层")) { return EM_NAME_FILED.Floor; }
            else if (name == Program.Translator.Do("证件号")) { return EM_NAME_FILED.CertificationNo; }
            else if (name == Program.Translator.Do("备注项")) { return EM_NAME_FILED.CustomInfo; }
            else if (name == Program.Translator.Do("启用状态")) { return EM_NAME_FILED.Status; }
            // Any name that matches no label, null included, falls back to the separator code
            // rather than failing, so an unknown column silently becomes UnderLine.
            return EM_NAME_FILED.UnderLine;
        }

        /// <summary>
        /// 将字段名称列表转换为字段格式列表，字段之间以下划线间隔
        /// </summary>
        /// <param name="nameList"></param>
        /// <returns></returns>
        public List<EM_NAME_FILED> GetFiledStringFormatList(List<string> nameList)
        {
            // Builds a pattern from a list of labels, putting a separator between neighbours; for
            // ["姓名","性别"] this gives Name, UnderLine, Sex.
            List<EM_NAME_FILED> retList = new List<EM_NAME_FILED>();
            if (nameList == null || nameList.Count == 0)
            {
                return retList;
            }
            int index = 0;
            foreach (string name in nameList)
            {
                retList.Add(GetNameFieldEnum(name));
                // The post-increment compares the old index, so the separator is skipped only
                // after the last name: with two names, 0 < 1 adds one, and 1 < 1 adds none.
                if (index++ < nameList.Count - 1)
                {
                    retList.Add(EM_NAME_FILED.UnderLine);
                }
            }
            return retList;
        }

        /// <summary>
        /// 获取格式的整型表示 %00 ~ %99，不是字段代码的返回 -1
        /// </summary>
        /// <param name="chars"></param>
        /// <returns></returns>
        public int GetIntFromFormatChars(string chars)
        {
            // Only the first character can usefully be the '%': a '%' at position 1 or 2 stays in
            // the two-character tail, and the integer parse of that tail then throws.
            if (chars.Length == 3 && chars.Contains(@"%"))
            {
                // Takes the two digits after the '%', e.g. "%14" gives "14".
                string valStr = chars.Substring(1);
                int val = -1;
                try
                {
                    // Non-numeric text throws, and the catch maps it to -1.
                    val = Convert.ToInt32(valStr);
                }
                catch
                {
                    return -1;
                }
                // Numbers that parse but name no member are rejected too, so "%05" or "%50" give
                // -1 while "%10" through "%27" and "%99" pass.
                return Enum.IsDefined(typeof(EM_NAME_FILED), val) ? val : -1;
            }
            return -1;
        }

        /// <summary>
        /// 获取格式的字符串，进行简单的检测，比如不能转为字符串等
        /// </summary>
        /// <param name="intVal"></param>
        /// <returns></returns>
        public string SetIntToFormatChars(int intVal)
        {
            // Two digits is the most a code can hold, so values outside 0..99 produce an empty
            // string.
            if (intVal < 0 || intVal >= 100)
            {
                return "";
            }
            // The backslash makes '%' a literal in the custom format rather than a percent scale,
            // and "00" pads to two digits: 7 gives "%07", 99 gives "%99".
            return intVal.ToString(@"\%00");
        }

        /// <summary>
        /// Clears the current pattern first, so a failed parse leaves it empty. Any text after the
        /// last '.' is dropped, which lets a file name with an extension be used as a pattern.
        /// Returns false on empty input, on a length that is not a multiple of 3, or on any chunk
        /// that does not parse to a field code.
        /// </summary>
        public bool GetCurNameFields(string formatString)
        {
            // Cleared before any checks, so any early return leaves the pattern empty and every
            // builder then returns false.
            curNameFiledStringFormat.Clear();
            if (string.IsNullOrEmpty(formatString))
            {
                return false; 
            }
            try
            {
                if (formatString.Contains("."))
                {
                    // For "%14%99%15.jpg" this leaves "%14%99%15"; only the last dot counts, so
                    // "a.b.c" becomes "a.b".
                    formatString = formatString.Substring(0, formatString.LastIndexOf('.'));
                }
                // Each code is exactly three characters, so a length of 9 gives three codes and a
                // length of 10 is rejected.
                if (formatString.Length % 3 != 0)
                {
                    return false;
                }
                List<string> charsList = new List<string>();
                // Cuts the string into consecutive three-character chunks; the length check above
                // ensures the last Substring never runs past the end.
                for(int i = 0; i < formatString.Length; i += 3)
                {
                    charsList.Add(formatString.Substring(i, 3));
                }
                foreach (var chars in charsList)
                {
                    // One bad chunk rejects the whole pattern, but codes added before it stay in
                    // the list until the next call clears it.
                    int intVal = GetIntFromFormatChars(chars);
                    if (-1 == intVal)
                    {
                        return false;
                    }
                    curNameFiledStringFormat.Add((EM_NAME_FILED)intVal);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置CSV文件中的头部数据
        /// </summary>
        /// <param name="split"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public bool GetHeaderString(char split, ref string header)
        {
            // The split argument is not read here; the header always uses commas and ends with
            // "\n".
            header = "";
            // Without a parsed pattern there is nothing to produce rows for, so the header is
            // refused and the column order list is not filled.
            if (curNameFiledStringFormat.Count == 0) { return false; }

            // These 17 adds fix the order in which GetImageNameString fills its blocks: the list
            // is read by position, so this order must match both the block order there and the
            // header text below. Each call appends 17 more entries; only the first 17 are ever
            // read.
            nameFiledStringFormat.Add(EM_NAME_FILED.Code);
            nameFiledStringFormat.Add(EM_NAME_FILED.CertificationType);
            nameFiledStringFormat.Add(EM_NAME_FILED.PersonType);
            nameFiledStringFormat.Add(EM_NAME_FILED.Name);
            nameFiledStringFormat.Add(EM_NAME_FILED.Sex);
            nameFiledStringFormat.Add(EM_NAME_FILED.BirthDate);
            nameFiledStringFormat.Add(EM_NAME_FILED.AccessGroup);
            nameFiledStringFormat.Add(EM_NAME_FILED.CardNo);
            nameFiledStringFormat.Add(EM_NAME_FILED.CardDeadline);
            nameFiledStringFormat.Add(EM_NAME_FILED.Department);
            nameFiledStringFormat.Add(EM_NAME_FILED.Country);
            nameFiledStringFormat.Add(EM_NAME_FILED.Province);
            nameFiledStringFormat.Add(EM_NAME_FILED.City);
            nameFiledStringFormat.Add(EM_NAME_FILED.Floor);
            nameFiledStringFormat.Add(EM_NAME_FILED.CertificationNo);
            nameFiledStringFormat.Add(EM_NAME_FILED.CustomInfo);
            nameFiledStringFormat.Add(EM_NAME_FILED.Status);
            // The header names 23 columns: 13 data fields, 6 face columns, then 4 more data
            // fields.
            header += Program.Translator.Do("人员编号");             //1
            header += ",";

            header += Program.Translator.Do("证件类型");             //2
            header += ",";

            header += Program.Translator.Do("人员类型");             //3
            header += ",";

            header += Program.Translator.Do("姓名");                 //4
            header += ",";                

            header += Program.Translator.Do("性别");                 //5
            header += ",";

            header += Program.Translator.Do("出生日期");             //6
            header += ",";

            header += Program.Translator.Do("权限组名称");         //12
            header += ",";

            header += Program.Translator.Do("卡号");                 //14
            header += ",";

            header += Program.Translator.Do("卡号有效时间");         //15	
            header += ",";

            header += Program.Translator.Do("部门");                 //16
            header += ",";

            header += Program.Translator.Do("国家");                 //17
            header += ",";

            header += Program.Translator.Do("省份");                 //18
            header += ",";

            header += Program.Translator.Do("城市");                 //19
            header += ",";

            // The six face columns come between City and Floor; rows fill the first with the image
            // file name and leave the other five empty.
            header += Program.Translator.Do("人脸图片名称1");     //20
            header += ",";

            header += Program.Translator.Do("人脸特征值1");       //21
            header += ",";

            header += Program.Translator.Do("人脸图片名称2");     //22
            header += ",";

            header += Program.Translator.Do("人脸特征值2");       //23
            header += ",";

            header += Program.Translator.Do("人脸图片名称3");     //24
            header += ",";

            header += Program.Translator.Do("人脸特征值3");       //25
            header += ",";

            header += Program.Translator.Do("楼层");               //26
            header += ",";

            header += Program.Translator.Do("证件号");             //27
            header += ",";

            header += Program.Translator.Do("备注项");             //28
            header += ",";

            header += Program.Translator.Do("启用状态");           //29
            // The last column ends with a newline instead of a comma.
            header += "\n";
            return true;
        }


        /// <summary>
        /// 根据格式数据转换为行数据格式
        /// </summary>
        /// <param name="imageFullName">名称（带后缀）</param>
        /// <param name="imageNameWithoutExt">名称(不带后缀)</param>
        /// <param name="extString">后缀</param>
        /// <param name="split">分隔符</param>
        /// <param name="rowString">行数据</param>
        /// <returns></returns>
        public bool GetImageNameString(string imageFullName, string imageNameWithoutExt, string extString,char split, ref string rowString,bool bFullName = false)
        {
            // Cleared first so the ref output is empty on every false return.
            rowString = "";
            if (curNameFiledStringFormat.Count == 0) { return false; }
            // Splits the bare file name on the caller's separator; Split always returns at least
            // one element, so the length check after it does not fire for a non-null name.
            string[] spltNames = imageNameWithoutExt.Split(split);
            if (spltNames == null || spltNames.Length == 0)
            {
                return false;
            }
            List<string> formatedList = new List<string>();
            // Puts "_" between pieces so the list lines up one-to-one with a pattern whose codes
            // alternate field and UnderLine: "张三_男" split on '_' gives ["张三","_","男"], matching
            // Name, UnderLine, Sex.
            for (int i = 0; i < spltNames.Length; ++i)
            {
                formatedList.Add(spltNames[i]);
                if (i != spltNames.Length - 1)
                {
                    formatedList.Add(@"_");
                }
            }/* 格式和词条不匹配，格式有可能配置错误 */
            // Pieces are matched to codes only by position and count, so a pattern whose
            // separators sit elsewhere can still pass and put a "_" into a field.
            if (formatedList.Count != curNameFiledStringFormat.Count)
            {
                return false;
            }

            // Each of the 17 blocks below does the same thing: advance listIndex to the next
            // column, scan the pattern from the start for the first code equal to that column's
            // field, and append the piece at that position; a repeated code in the pattern is used
            // only at its first place.
            int index = -1;
            int listIndex = -1;
            bool find = false;
            //人员编号,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                //编号为索引
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    // Before the conversion to commas, "_" ends every column of the first section,
                    // so that text can be joined without caring which columns were found.
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            // An example of the fallback: with no Code in the pattern and lineNum at 5, the first
            // column becomes "5".
            if (!find)
            {
                // 格式名没有找到，使用行号作为 编号
                rowString += lineNum.ToString() + @"_";
            }

            index = -1;
            find = false;
            //证件类型,
            listIndex++; while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // An empty column, still ended by its separator so later columns keep their
                // places.
                rowString += @"_";
            }

            index = -1;
            find = false;
            //人员类型,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The person type falls back to 1 when the pattern has no such field.
                rowString += @"1_";
            }

            index = -1;
            find = false;
            //姓名,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // 整个名称作姓名时，其中的分隔符换成空格，免得后面被换成列分隔的逗号
                rowString += imageNameWithoutExt.Replace(split, ' ') + @"_";
            }

            index = -1;
            find = false;
            //性别,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The sex falls back to the translated default value.
                rowString += Program.Translator.Do("男") + @"_";
            }

            index = -1;
            find = false;
            //出生日期,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The birth date falls back to a fixed placeholder date.
                rowString += @"2000-01-01_";
            }

            index = -1;
            find = false;
            //权限组名称,
            listIndex++; while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The access group falls back to "1".
                rowString += @"1_";
            }

            index = -1;
            find = false;
            //卡号,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                rowString += Program.Translator.Do("") + @"_";
            }

            index = -1;
            find = false;
           //	卡号有效时间,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The card validity falls back to a translated fixed range.
                rowString += Program.Translator.Do("2000/01/01-2037/12/31") + @"_";
            }

            index = -1;
            find = false;
            //部门,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    // Turns the level separator in a department piece into a slash: "一级部门-二级部门"
                    // becomes "一级部门/二级部门".
                    string depStr = formatedList[index].Replace('-', '/');
                    rowString += depStr + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The department falls back to a translated default name.
                rowString += Program.Translator.Do("默认部门") + @"_";
            }

            index = -1;
            find = false;
            //国家,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // Country, province and city fall back to empty columns.
                rowString += @"_";
            }

            index = -1;
            find = false;
            //省份,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_"; 
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                rowString += @"_";
            }

            index = -1;
            find = false;
            //城市,
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @"_";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                rowString += @"_";
            }

            //替换内部默认_为, 分隔
            rowString = rowString.Replace('_', ',');
            // The replacement just above turns every underscore in the first 13 columns into a
            // comma, including any underscore inside a file-name piece or a default, so each value
            // ends with a comma. The file name is appended after that, so its own underscores
            // stay.
            if (!bFullName)
            {
                // The file name fills the first face column; by default it is rebuilt from the
                // bare name and the extension, while bFullName uses the name passed in as given.
                rowString += imageNameWithoutExt + @"." + extString;
            }else
            {
                rowString += imageFullName;
            }

            //默认的人脸数据
            for (int i = 0; i < 6; i++)
            {
                // Six commas: the first ends the file-name column and the next five leave the
                // other five face columns empty, which brings the row to Floor, column 20 of 23.
                rowString += @",";
            }

            index = -1;
            find = false;
            //楼层
            listIndex++; while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    // From here on, columns end with a plain comma because the underscore
                    // conversion has already run; underscores inside these values are kept as they
                    // are.
                    rowString += formatedList[index] + @",";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // An empty column when the pattern has no Floor field; CertificationNo and
                // CustomInfo below work the same way.
                rowString += @",";
            }
            index = -1;
            find = false;
            //证件号
            listIndex++; while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @",";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                rowString += @",";
            }
            index = -1;
            find = false;
            //备注项
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    rowString += formatedList[index] + @",";
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                rowString += @",";
            }
            index = -1;
            find = false;
            //启用状态
            listIndex++;  while ((index = index + 1) < curNameFiledStringFormat.Count)
            {
                if (nameFiledStringFormat[listIndex] == curNameFiledStringFormat[index])
                {
                    // The last column has no trailing separator, matching the header.
                    rowString += formatedList[index];
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // The enable status falls back to 1.
                rowString += @"1";
            }

            // Rows end with "\n", like the header, so header and rows can be written one after
            // another.
            rowString += "\n";
            return true;
        }
       
        /// <summary>
        /// 设置csv文件中映射的图像数据格式
        /// </summary>
        /// <param name="split"></param>
        /// <param name="sample"></param>
        /// <returns></returns>
        public bool SetFormatStringSample(char split, ref string sample)
        {
            // The split argument is not read; the sample always uses commas, which come from
            // converting the separators.
            sample = "";
            if (curNameFiledStringFormat.Count == 0) { return false; }
            // Concatenates the sample value for each code in pattern order; with Name, UnderLine,
            // Sex this is "王二" + "_" + "男" before translation.
            for (int i = 0; i < curNameFiledStringFormat.Count; ++i)
            {
                sample +=  EnumToSampleStringDic[curNameFiledStringFormat[i]];
            }
            // The sample ends with "\r\n", unlike the "\n" used by the header and rows.
            sample += "\r\n";
            // Turns the separator samples, and any underscore inside a translated sample value,
            // into commas, giving "王二,男" for the example above.
            sample = sample.Replace('_', ',');
             
            return true;
        }

        public bool ParseFormatStringFileds(string formatString, ref List<EM_NAME_FILED> formatFields)
        {
            // Uses the same parsing rules as GetCurNameFields but writes to the caller's list and
            // leaves curNameFiledStringFormat as it is. Clear runs before the try, so a null list
            // throws to the caller instead of returning false.
            formatFields.Clear();
            if (string.IsNullOrEmpty(formatString))
            {
                return false;
            }
            try
            {
                // Drops the text after the last dot, as in GetCurNameFields, so a file name with
                // an extension can serve as the pattern.
                if (formatString.Contains("."))
                {
                    formatString = formatString.Substring(0, formatString.LastIndexOf('.'));
                }
                if (formatString.Length % 3 != 0)
                {
                    return false;
                }
                List<string> charsList = new List<string>();
                for (int i = 0; i < formatString.Length; i += 3)
                {
                    charsList.Add(formatString.Substring(i, 3));
                }
                foreach (var chars in charsList)
                {
                    // A chunk that is not a defined code returns false and leaves the codes parsed
                    // so far in formatFields.
                    int intVal = GetIntFromFormatChars(chars);
                    if (-1 == intVal)
                    {
                        return false;
                    }
                    formatFields.Add((EM_NAME_FILED)intVal);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }

   
}
