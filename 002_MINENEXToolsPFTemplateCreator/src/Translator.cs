namespace MINENEX.Tools.PFTemplateCreator
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// 界面文字翻译：以简体中文原文为键，译文取自 exe 旁 Lang 目录下的“语言名.txt”（每行 原文=译文）。
    /// 简体中文没有词条文件，找不到译文的键按原文返回。
    /// </summary>
    public class Translator
    {
        /// <summary>
        /// 当前语言的词条
        /// </summary>
        private Dictionary<string, string> langKeyValues = new Dictionary<string, string>();

        /// <summary>
        /// 当前语言：SimplifiedChiness（默认）、TraditionalChiness、English
        /// </summary>
        public string CurrentLang { get; private set; } = "SimplifiedChiness";

        /// <summary>
        /// 设置当前语言，词条由 InitLangKeyValues 载入
        /// </summary>
        /// <param name="name">语言名</param>
        public void SetCurrentLanguageType(string name)
        {
            this.CurrentLang = name;
        }

        /// <summary>
        /// 载入当前语言的词条文件
        /// </summary>
        public void InitLangKeyValues()
        {
            // Entries are cleared first, so switching language leaves none from the previous one.
            // A missing file, as for Simplified Chinese, leaves the dictionary empty.
            this.langKeyValues.Clear();

            string langFile = MyPath.AppPath + "\\Lang\\" + this.CurrentLang + ".txt";
            if (!File.Exists(langFile))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(langFile))
            {
                int index = line.IndexOf('=');
                // Lines without '=' and lines starting with '=' are skipped. Only the first '='
                // splits, so a translation may contain '='. A later duplicate key overwrites an
                // earlier one.
                if (index > 0)
                {
                    this.langKeyValues[line.Substring(0, index)] = line.Substring(index + 1);
                }
            }
        }

        /// <summary>
        /// 取当前语言的文字
        /// </summary>
        /// <param name="text">简体中文原文</param>
        /// <returns>译文，没有译文时为原文</returns>
        public string Do(string text)
        {
            string value;
            // Text with no entry comes back unchanged.
            return this.langKeyValues.TryGetValue(text, out value) ? value : text;
        }
    }
}
