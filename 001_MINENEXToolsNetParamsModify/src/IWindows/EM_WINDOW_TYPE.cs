/*
 * Enum of four window kinds, MainWindow plus ALWindow, HKWindow and DHWindow, as reported by
 * IUnknownWindow.
 */
namespace MINENEX.Tools.NetParamsModify.IWindows
{
    public enum EM_WINDOW_TYPE
    {
        MainWindow,
        ALWindow,
        HKWindow,
        DHWindow,
    }
}
