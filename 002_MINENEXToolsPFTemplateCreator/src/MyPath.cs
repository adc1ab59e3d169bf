namespace MINENEX.Tools.PFTemplateCreator
{
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// 程序用到的目录
    /// </summary>
    public static class MyPath
    {
        /// <summary>
        /// exe 所在目录
        /// </summary>
        public static string AppPath
        {
            // The path comes from the assembly location, so it does not depend on the current
            // working directory.
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>
        /// 日志目录
        /// </summary>
        public static string LogDirPath
        {
            // Subdirectories are built by string concatenation with a backslash separator.
            get { return AppPath + "\\Log"; }
        }

        /// <summary>
        /// 模板目录
        /// </summary>
        public static string TemplateFileDirPath
        {
            get { return AppPath + "\\Template"; }
        }
    }
}
