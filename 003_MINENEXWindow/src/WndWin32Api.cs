/*
 * Declares user32 imports and the message constants paired with them. Callers can send
 * WM_SYSCOMMAND with SC_MOVE and HTCAPTION to a window handle after releasing mouse capture.
 */
namespace MINENEX.Window
{
    using System;
    using System.Runtime.InteropServices;

    public static class WndWin32Api
    {
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int IParam);
    }
}
