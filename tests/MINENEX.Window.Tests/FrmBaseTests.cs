using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MINENEX.Window.Forms;
using Xunit;

namespace MINENEX.Window.Tests
{
    public class FrmBaseTests
    {
        [Fact]
        public void Title_AndItsColours_ShowOnTheTitleBar_OverTheDesignerDefaults()
        {
            using (FrmBase f = new FrmBase())
            {
                Label title = Ui.Find<Label>(f, "label_title");
                Panel bar = Ui.Find<Panel>(f, "panel_top");
                Assert.Equal(("", Color.White.ToArgb(), Color.FromArgb(64, 64, 64).ToArgb()), (title.Text, title.ForeColor.ToArgb(), bar.BackColor.ToArgb()));

                f.Title = "设备列表";
                f.TitleForeColor = Color.Yellow;
                f.TitleBackColor = Color.Navy;
                f.Show();
                Assert.Equal(("设备列表", Color.Yellow, Color.Navy), (title.Text, title.ForeColor, bar.BackColor));
                Assert.False(f.MinimumBtnVisible);
                f.Close();
            }
        }

        /// <summary>
        /// 标题栏的关闭按钮总是返回 Cancel，替换消息框 YesNo 的默认结果 No
        /// </summary>
        [Fact]
        public void CloseButton_ReturnsCancel()
        {
            bool visible = false;
            DialogResult result = Ui.Modal<FrmMessage>(() => new FrmMessage("文本", "标题", MsgButton.YesNo, MsgType.Info, true).ShowDialog(), f =>
            {
                PictureBox close = Ui.Find<PictureBox>(f, "pictureBox_close");
                visible = close.Visible;
                Ui.Raise(close, "OnClick", EventArgs.Empty);
            });
            Assert.True(visible);
            Assert.Equal(DialogResult.Cancel, result);
        }

        /// <summary>
        /// Xvfb 下没有窗口管理器，已显示的窗体读回的状态总是 Normal，所以在显示前按下
        /// </summary>
        [Fact]
        public void MinimiseButton_MinimisesTheForm()
        {
            using (FrmBase f = new FrmBase())
            {
                Ui.Raise(Ui.Find<PictureBox>(f, "pictureBox_min"), "OnClick", EventArgs.Empty);
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
            }
        }

        [Fact]
        public void PressingTheTitleBar_RunsThroughUser32WithoutAnException()
        {
            using (FrmBase f = new FrmBase())
            {
                f.Show();
                foreach (string name in new[] { "label_title", "panel_top", "panel_top_right", "panel_top_right_top" })
                {
                    Ui.Raise(Ui.Find<Control>(f, name), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                }
                Assert.Equal(Cursors.Default, f.Cursor);
                f.Close();
            }
        }

        [Fact]
        public void InvokeSetCaption_FromAnotherThread_SetsTheTitle()
        {
            using (FrmBase f = new FrmBase())
            {
                f.Show();
                Thread worker = new Thread(() => f.InvokeSetCaption("正在搜索设备"));
                worker.Start();
                while (!worker.Join(10))
                {
                    Application.DoEvents();
                }
                Assert.Equal("正在搜索设备", f.Title);
                f.Close();
            }
        }
    }
}
