using System;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：运行主窗口，主窗口加载时显示启动画面并停靠设备窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run((Form)WindowFactory.GetMainWindowInstance());
        }
    }
}
