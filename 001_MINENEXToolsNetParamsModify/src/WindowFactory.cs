/*
 * Hands out window objects by EM_WINDOW_TYPE, keeping a single main window that is created on
 * first request and reused afterwards.
 */
using MINENEX.Tools.NetParamsModify.IWindows;

namespace MINENEX.Tools.NetParamsModify
{
    public class WindowFactory
    {
        private static IMainWindow _mainWindow;

        public static IMainWindow GetMainWindowInstance()
        {
            if (_mainWindow == null)
            {
                _mainWindow = new Windows.MainWindow();
            }

            return _mainWindow;
        }

        /// <summary>
        /// ALWindow is created fresh on each call, while MainWindow always goes through the shared
        /// instance; types with no case return null.
        /// </summary>
        public static IUnknownWindow CreateWindowInstance(EM_WINDOW_TYPE type, string cfg = null)
        {
            IUnknownWindow window = null;

            switch (type)
            {
                case EM_WINDOW_TYPE.MainWindow:
                    window = GetMainWindowInstance();
                    break;

                case EM_WINDOW_TYPE.ALWindow:
                    window = new Windows.ALWindow();
                    break;
            }

            return window;
        }
    }
}
