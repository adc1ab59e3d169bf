using System;
using System.Drawing;
using System.Runtime.InteropServices;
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
                // Compared as ARGB values because Color equality also compares names, and a named
                // colour never equals an equal FromArgb one. Checking these first shows that the
                // later values come from the setters.
                Assert.Equal(("", Color.White.ToArgb(), Color.FromArgb(64, 64, 64).ToArgb()), (title.Text, title.ForeColor.ToArgb(), bar.BackColor.ToArgb()));

                f.Title = "设备列表";
                f.TitleForeColor = Color.Yellow;
                f.TitleBackColor = Color.Navy;
                f.Show();
                // Compared as Color this time, so the setters must hand back the named colours
                // exactly as given.
                Assert.Equal(("设备列表", Color.Yellow, Color.Navy), (title.Text, title.ForeColor, bar.BackColor));
                // The minimise button starts hidden.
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
            // The YesNo layout's own default is No, so a Cancel result can only come from the
            // close button.
            DialogResult result = Ui.Modal<FrmMessage>(() => new FrmMessage("文本", "标题", MsgButton.YesNo, MsgType.Info, true).ShowDialog(), f =>
            {
                PictureBox close = Ui.Find<PictureBox>(f, "pictureBox_close");
                // Recorded here because the form is closed once the modal call returns.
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
                // The form is never shown. See the summary above for why the button is pressed
                // before display.
                Ui.Raise(Ui.Find<PictureBox>(f, "pictureBox_min"), "OnClick", EventArgs.Empty);
                Assert.Equal(FormWindowState.Minimized, f.WindowState);
            }
        }

        /// <summary>
        /// These calls need an X display. XOpenDisplay(IntPtr.Zero) opens the one named by the
        /// DISPLAY environment variable.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

        /// <summary>
        /// 在标题栏按住左键（XTest）时处理函数经 user32 运行移动循环：另一线程把指针移动 (100, 50) 后松开
        /// </summary>
        [Fact]
        public void DraggingTheTitleBar_MovesTheFormWithThePointer()
        {
            using (FrmBase f = new FrmBase())
            {
                f.Show();
                // Lets the form be laid out and mapped so that PointToScreen returns real screen
                // coordinates.
                Application.DoEvents();
                Label title = Ui.Find<Label>(f, "label_title");
                Point start = f.Location, p = title.PointToScreen(new Point(5, 5));
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                // Screen -1 means the current screen. The pointer is put on the title at (5, 5)
                // before button 1 (left) goes down.
                XTestFakeMotionEvent(display, -1, p.X, p.Y, 0);
                XTestFakeButtonEvent(display, 1, true, 0);
                XFlush(display);
                // OnMouseDown blocks in the move loop until the button is released, so the motion
                // and release must come from another thread. The sleeps give the loop time to
                // start.
                Thread mover = new Thread(() =>
                {
                    Thread.Sleep(200);
                    XTestFakeMotionEvent(display, -1, p.X + 100, p.Y + 50, 0);
                    XFlush(display);
                    Thread.Sleep(200);
                    XTestFakeButtonEvent(display, 1, false, 0);
                    XFlush(display);
                });
                mover.Start();
                Ui.Raise(title, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // Joined before XCloseDisplay because the thread still uses the display.
                mover.Join();
                XCloseDisplay(display);
                // The new location may arrive late, so poll for up to about 100 × 10 ms = 1 s.
                for (int i = 0; i < 100 && f.Location == start; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.Equal(new Point(start.X + 100, start.Y + 50), f.Location);
                // The cursor must be back to Default after the drag.
                Assert.Equal(Cursors.Default, f.Cursor);
                f.Close();
            }
        }

        /// <summary>
        /// 模态消息框返回后 Mono 仍把捕获交给按下的按钮；左键已松开时的按下只释放捕获，不引发 MouseDown
        /// </summary>
        [Fact]
        public void StyleButton_PressAfterTheButtonWasReleased_OnlyDropsTheCapture()
        {
            using (Form f = new Form())
            {
                MINENEX.Window.Components.StyleButton button = new MINENEX.Window.Components.StyleButton();
                bool pressed = false;
                button.MouseDown += (s, e) => pressed = true;
                f.Controls.Add(button);
                f.Show();
                // Stands in for the capture that is still held after a modal box. No real mouse
                // button is down.
                button.Capture = true;
                Ui.Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.False(button.Capture || pressed);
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
                // The worker's call may need this thread's message loop, so a plain Join could
                // wait forever. Pump messages between 10 ms waits.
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
