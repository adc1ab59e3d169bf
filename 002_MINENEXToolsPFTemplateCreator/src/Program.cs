namespace MINENEX.Tools.PFTemplateCreator
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 界面文字的翻译器，起始页选择语言后各窗口都经它取文字
        /// </summary>
        public static Translator Translator = new Translator();

        /// <summary>
        /// 先显示起始页，点击“开始访问”后运行主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // If the start page is closed with any result other than OK, the program ends without
            // opening the main window.
            if (new FrmInit().ShowDialog() == DialogResult.OK)
            {
                Application.Run(new MainWindow());
            }
        }
    }
}
