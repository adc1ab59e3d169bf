using System.Drawing;
using System.Drawing.Drawing2D;

namespace MINENEX.Window.UI.Docking
{
    /// <summary>
    /// 停靠状态：本程序只把窗体作为文档页停靠
    /// </summary>
    public enum DockState
    {
        Document
    }

    /// <summary>
    /// 窗体允许停靠的区域
    /// </summary>
    public enum DockAreas
    {
        Document
    }

    /// <summary>
    /// 渐变：起止颜色和渐变方向
    /// </summary>
    public class DockPanelGradient
    {
        public Color StartColor { get; set; } = SystemColors.Control;
        public Color EndColor { get; set; } = SystemColors.Control;
        public LinearGradientMode LinearGradientMode { get; set; } = LinearGradientMode.Horizontal;
    }

    /// <summary>
    /// 标签页的渐变，另有文字颜色
    /// </summary>
    public class TabGradient : DockPanelGradient
    {
        public Color TextColor { get; set; } = SystemColors.ControlText;
    }

    /// <summary>
    /// 自动隐藏条的配色和字体
    /// </summary>
    public class AutoHideStripSkin
    {
        public DockPanelGradient DockStripGradient { get; set; } = new DockPanelGradient();
        public TabGradient TabGradient { get; set; } = new TabGradient();
        public Font TextFont { get; set; } = System.Windows.Forms.Control.DefaultFont;
    }

    /// <summary>
    /// 标签条的配色：条本身、当前页、其他页
    /// </summary>
    public class DockPaneStripGradient
    {
        public DockPanelGradient DockStripGradient { get; set; } = new DockPanelGradient();
        public TabGradient ActiveTabGradient { get; set; } = new TabGradient();
        public TabGradient InactiveTabGradient { get; set; } = new TabGradient();
    }

    /// <summary>
    /// 工具窗标签条的配色，另有标题栏的配色
    /// </summary>
    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public TabGradient ActiveCaptionGradient { get; set; } = new TabGradient();
        public TabGradient InactiveCaptionGradient { get; set; } = new TabGradient();
    }

    /// <summary>
    /// 标签条的皮肤：文档页配色、工具窗配色和字体
    /// </summary>
    public class DockPaneStripSkin
    {
        public DockPaneStripGradient DocumentGradient { get; set; } = new DockPaneStripGradient();
        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; } = new DockPaneStripToolWindowGradient();
        public Font TextFont { get; set; } = System.Windows.Forms.Control.DefaultFont;
    }

    /// <summary>
    /// 停靠面板的皮肤
    /// </summary>
    public class DockPanelSkin
    {
        public AutoHideStripSkin AutoHideStripSkin { get; set; } = new AutoHideStripSkin();
        public DockPaneStripSkin DockPaneStripSkin { get; set; } = new DockPaneStripSkin();
    }
}
