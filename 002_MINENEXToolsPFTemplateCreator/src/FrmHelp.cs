namespace MINENEX.Tools.PFTemplateCreator
{
    using System.Windows.Forms;

    /// <summary>
    /// 格式化字符串说明窗口。说明文字显示在主窗口的 richTextBox_help 中，打开本窗口的处理函数没有绑定到任何控件。
    /// </summary>
    public class FrmHelp : Form
    {
    }
}
