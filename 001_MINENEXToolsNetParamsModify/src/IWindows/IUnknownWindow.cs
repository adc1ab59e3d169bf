/*
 * Base window contract whose only member reports the window's EM_WINDOW_TYPE kind.
 */
namespace MINENEX.Tools.NetParamsModify.IWindows
{
    public interface IUnknownWindow
    {
        EM_WINDOW_TYPE _WndType { get; }
    }
}
