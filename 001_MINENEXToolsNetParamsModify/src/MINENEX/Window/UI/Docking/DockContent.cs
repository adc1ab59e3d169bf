using System.Windows.Forms;

namespace MINENEX.Window.UI.Docking
{
    /// <summary>
    /// 可停靠到 DockPanel 的窗体，作为面板里的文档页显示。
    /// 面板不画关闭按钮，CloseButton、CloseButtonVisible、HideOnClose、DockAreas 只保存设定值。
    /// </summary>
    public class DockContent : Form
    {
        public bool CloseButton { get; set; } = true;
        public bool CloseButtonVisible { get; set; } = true;
        public bool HideOnClose { get; set; }
        public DockAreas DockAreas { get; set; } = DockAreas.Document;

        /// <summary>
        /// 以文档页显示在面板中，并切到这一页
        /// </summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            dockPanel.AddDocument(this);
        }
    }
}
