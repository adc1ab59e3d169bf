using TordeRix.Crypt;
using System.Collections.Generic;

namespace MINENEX.Tools.NetParamsModify.IWindows
{
    /// <summary>
    /// The main window owns the native sub-window and any extra sub-windows, and each sub-window
    /// refers back to it through _MainWindow.
    /// </summary>
    public interface IMainWindow : IUnknownWindow
    {
        /// <summary>
        /// 主窗口版本号
        /// </summary>
        string Version { get; }
        /// <summary>
        /// 更新时间
        /// </summary>
        string UpdateTime { get; }
        /// <summary>
        /// DES密钥
        /// </summary>
        MyDES _DES { get; }
        /// <summary>
        /// IPv4最大数量
        /// </summary>
        int MaxIPs { get; set; }
        /// <summary>
        /// 当前选中的IP
        /// </summary>
        string SelectedIPv4 { get; set; }
        /// <summary>
        /// 当前选中的IPv6
        /// </summary>
        string SelectedIPv6 { get; set; }
        /// <summary>
        /// 存储了IPv4或IPv6的内容类型
        /// </summary>
        int SelectedIpType { get; set; }

        /// <summary>
        /// 本地平台集合
        /// </summary>
        IALWindow _NativeWindow { get; }
        /// <summary>
        /// 额外的平台集合
        /// </summary>
        List<ISubWindow> _ExtraWindows { get; }

        /// <summary>
        /// 弹窗接口
        /// </summary>
        /// <param name="info"></param>
        void ShowNotify(string info);

        /// <summary>
        /// Returns the path the user chose in the dialog.
        /// </summary>
        string ShowOpenFileDialog(string title, string filter);

        string ShowSaveFileDialog(string title, string filter);

        /// <summary>
        /// The window returned is of the type asked for and has to be cast to its concrete
        /// interface before use.
        /// </summary>
        IUnknownWindow AddWindow(EM_WINDOW_TYPE type);
    }
}
