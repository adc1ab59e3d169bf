/*
 * Sub-window contract that adds only starting and stopping a device search to ISubWindow.
 */
namespace MINENEX.Tools.NetParamsModify.IWindows
{
    public interface IALWindow : ISubWindow
    {
        void StartSearchDevices();
        void StopSearchDevices();
    }
}
