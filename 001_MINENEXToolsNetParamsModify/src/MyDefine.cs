using MINENEX.LIB.NetLibrary;
using System;
using System.Runtime.InteropServices;

namespace MINENEX.Tools.NetParamsModify
{
    #region 修改网络参数
    /// <summary>
    /// 修改网络参数
    /// </summary>
    public struct ModifyNetParams
    {
        /// <summary>
        /// 要修改的IPv4
        /// </summary>
        public string ipv4;
        /// <summary>
        /// 要修改的端口
        /// </summary>
        public int port;
        /// <summary>
        /// 要修改的HTTP端口
        /// </summary>
        public int httpPort;
        /// <summary>
        /// 掩码
        /// </summary>
        public string subnetMask;
        /// <summary>
        /// 网关
        /// </summary>
        public string gateWay;
        /// <summary>
        /// 启用DHCP
        /// </summary>
        public bool dhcpEnable;
        /// <summary>
        /// 是否修改密码
        /// </summary>
        public bool bModifyPswd;
        /// <summary>
        /// 旧密码
        /// </summary>
        public string pswdOld;
        /// <summary>
        /// 新密码
        /// </summary>
        public string pswdNew;
    }

    /// <summary>
    /// Unknown is -1, so ALDevice is 0.
    /// </summary>
    public enum EM_DEVICE_TYPE
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = -1,
        ALDevice,
    }

    public enum EM_UPGRADE_STATUS
    {
        Prepare,
        Running,
        Success,
        Fail
    }
    #endregion

    /// <summary>
    /// These constants are used with ReleaseCapture and then SendMessage so that a window can be
    /// dragged from a borderless area.
    /// </summary>
    public static class WinAPI
    {
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        /// <summary>
        /// HTCAPTION is added to SC_MOVE to form the wParam of the move command.
        /// </summary>
        public const int HTCAPTION = 0x0002;

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Both wParam and lParam are declared as int, so only 32-bit values can be passed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int IParam);
    }
}
