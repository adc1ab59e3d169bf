namespace MINENEX.Window.Example
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 示例程序：演示 MyMessageBox 的各种按钮组合、图标、图片与所有者
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The program ends when the example window closes.
            Application.Run(new FrmExample());
        }
    }
}
