namespace MINENEX.Window.Example
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using MINENEX.Window.Forms;

    /// <summary>
    /// 示例窗口：每个按钮打开一种消息框，并显示返回的 DialogResult
    /// </summary>
    public partial class FrmExample : Form
    {
        public FrmExample()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 显示返回结果
        /// </summary>
        private void ShowResult(DialogResult result)
        {
            // Concatenating the enum gives its member name, e.g. "返回结果：OK".
            this.label_result.Text = "返回结果：" + result;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            this.ShowResult(MyMessageBox.ShowDialog("操作已完成。", "提示", MsgButton.OK, MsgType.Info));
        }

        private void button_okcancel_Click(object sender, EventArgs e)
        {
            // "\r\n" splits the message over two lines.
            this.ShowResult(MyMessageBox.ShowDialog("磁盘空间不足，\r\n是否继续保存？", "警告", MsgButton.OKCancel, MsgType.Warn));
        }

        private void button_yesno_Click(object sender, EventArgs e)
        {
            this.ShowResult(MyMessageBox.ShowDialog("连接设备失败，是否重新连接？", "错误", MsgButton.YesNo, MsgType.Error));
        }

        private void button_yesnoretry_Click(object sender, EventArgs e)
        {
            this.ShowResult(MyMessageBox.ShowDialog("文件已存在，是否覆盖？", "询问", MsgButton.YesNoRetry, MsgType.None));
        }

        private void button_image_Click(object sender, EventArgs e)
        {
            // 示例图片：纯色占位图
            Bitmap image = new Bitmap(320, 240);
            // Only the Graphics is scoped here. The bitmap itself is passed on to the message box.
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.SteelBlue);
            }
            this.ShowResult(MyMessageBox.ShowDialog("这是一张图片。", "图片", image, MsgButton.OKCancel, MsgType.Info));
        }

        private void button_owner_Click(object sender, EventArgs e)
        {
            // Passing this form as owner is what centres the message box on it rather than on the
            // screen.
            this.ShowResult(MyMessageBox.ShowDialog(this, "消息框位于本窗口中央。", "所有者", MsgButton.YesNo, MsgType.Info));
        }
    }
}
