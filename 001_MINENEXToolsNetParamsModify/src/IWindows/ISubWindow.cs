/*
 * Contract for a secondary window that links back to its IMainWindow and holds a list of Device
 * objects. It also exposes a handle, a user name and a password. Devices are found or added by
 * EM_DEVICE_TYPE, IPv4 and MAC, and can be cleared, refreshed or searched by IPs.
 */
using System;
using System.Collections.Generic;

namespace MINENEX.Tools.NetParamsModify.IWindows
{
    public interface ISubWindow : IUnknownWindow
    {
        IMainWindow _MainWindow { get; }
        /// <summary>
        /// 添加的所有设备集合
        /// </summary>
        List<Device> _Devices { get; }
        IntPtr _IntPtr { get; }
        string _UserName { get; }
        string _Password { get; }

        Device FindDevice(EM_DEVICE_TYPE type, string ipv4, string mac);

        Device AddDevice(EM_DEVICE_TYPE type, string ipv4, string mac);

        void AddDevice(Device device);

        void ClearDevice();
         
        void RefreshDevices();

        void SearchDeviceByIps();

        void ShowNotify(string info, bool bMsgBox = true);
    }
}
