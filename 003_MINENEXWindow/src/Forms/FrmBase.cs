/*
 * Provides a borderless, always-on-top base form that draws its own title bar with a caption, a
 * minimize picture and a close picture. The constructor builds the designer controls first, and
 * InitializeOtherComponent then overrides their colors and wires every handler, so the designer's
 * blue title bar becomes dark gray. Derived forms inherit this title bar and read its colors and
 * height for their own layout. Pressing anywhere on the title area starts a window move, and the
 * two pictures act as buttons that swap images on hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MINENEX.Window.Forms
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public partial class FrmBase : Form
    {
        /// <summary>
        /// The order matters because InitializeOtherComponent sets properties on controls that
        /// InitializeComponent creates; swapping the two calls would use null fields.
        /// </summary>
        public FrmBase()
        {
            InitializeComponent();

            InitializeOtherComponent();
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return label_title.Text; }
            set { label_title.Text=value; }
        }
        /// <summary>
        /// 标题文本颜色
        /// </summary>
        public Color TitleForeColor
        {
            get { return label_title.ForeColor; }
            set { label_title.ForeColor = value; }
        }
        /// <summary>
        /// 标题背景颜色
        /// </summary>
        public Color TitleBackColor
        {
            get { return panel_top.BackColor; }
            set { panel_top.BackColor = value; }
        }
        /// <summary>
        /// 最小按钮可视
        /// </summary>
        public bool MinimumBtnVisible
        {
            get { return pictureBox_min.Visible; }
            set { pictureBox_min.Visible = value; }
        }
        /// <summary>
        /// 关闭按钮可视
        /// </summary>
        public bool CloseBtnVisible
        {
            get { return pictureBox_close.Visible; }
            set { pictureBox_close.Visible = value; }
        }
        /// <summary>
        /// 标题栏高度
        /// </summary>
        public int TitleHeight
        {
            // This is read-only, and derived forms use it to place content below the title bar,
            // which the designer sizes at 28 pixels.
            get { return this.panel_top.Height; }
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeOtherComponent()
        {
            // Every instance starts topmost with an empty caption and white text on a gray bar,
            // replacing the designer colors; derived constructors run after this and can change
            // them.
            TopMost = true; 
            Title = "";
            TitleForeColor = Color.White;
            TitleBackColor = Color.FromArgb(255,64,64,64);
            Load += new System.EventHandler(event_this_load);
            toolTip_info.SetToolTip(this.pictureBox_close, "关闭");
            pictureBox_close.Click += new System.EventHandler(event_this_close);
            pictureBox_close.MouseEnter += new System.EventHandler(event_ctrl_MouseEnter);
            pictureBox_close.MouseLeave += new System.EventHandler(event_ctrl_MouseLeave);
            toolTip_info.SetToolTip(this.pictureBox_min, "最小化");
            pictureBox_min.Click += new System.EventHandler(event_this_minimum);
            pictureBox_min.MouseEnter += new System.EventHandler(event_ctrl_MouseEnter);
            pictureBox_min.MouseLeave += new System.EventHandler(event_ctrl_MouseLeave);
            // The caption label and all three title panels send presses to the same drag handler,
            // so the bar can be dragged from anywhere except the two pictures.
            label_title.MouseDown += new System.Windows.Forms.MouseEventHandler(event_this_move_MouseDown);
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(event_this_move_MouseDown);
            this.panel_top_right.MouseDown += new System.Windows.Forms.MouseEventHandler(event_this_move_MouseDown);
            this.panel_top_right_top.MouseDown += new System.Windows.Forms.MouseEventHandler(event_this_move_MouseDown);
            
        }
        /// <summary>
        /// 跨线程委托
        /// </summary>
        /// <param name="info"></param>
        public void InvokeSetCaption(string info)
        {
            // Invoke is synchronous, so a worker thread that calls this waits until the UI thread
            // has set the caption.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>{
                    this.label_title.Text = info;
                }));
            }
            else
            {
                this.label_title.Text = info;
            }
        }
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_this_load(object sender, System.EventArgs e)
        {
            // This runs on every load and hides the minimize picture whatever was set earlier; to
            // show it, a derived form must set MinimumBtnVisible in a Load handler subscribed
            // after this one.
            this.MinimumBtnVisible = false;  
        }
        /// <summary>
        /// 给标题面板绑定的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_this_move_MouseDown(object sender, System.EventArgs e)
        {
            // The pressed button isn't checked, so any mouse button starts the move. Releasing
            // capture and sending the system move command with the caption hit-test lets Windows
            // drag this borderless window; SendMessage returns when the drag ends, so the hand
            // cursor shows throughout.
            this.Cursor = Cursors.Hand;
            WndWin32Api.ReleaseCapture();
            WndWin32Api.SendMessage(this.Handle, WndWin32Api.WM_SYSCOMMAND, WndWin32Api.SC_MOVE + WndWin32Api.HTCAPTION, 0);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        ///　最小事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_this_minimum(object sender, System.EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_this_close(object sender, System.EventArgs e)
        {
            // The result is set to Cancel before closing, so a caller of ShowDialog sees Cancel
            // when the close picture is used.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 鼠标覆盖
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_ctrl_MouseEnter(object sender, EventArgs e)
        {
            // The picture under the pointer gets its highlight image, told apart by sender; other
            // senders are ignored, and MouseLeave puts the white images back.
            Control ctrl = sender as Control;
            if (ctrl == null) { return; }
            if (ctrl == pictureBox_close)
            {
                (ctrl as PictureBox).Image = Window.Properties.ResourceImage.close_red_24_24;
            }
            else if (ctrl == pictureBox_min)
            {
                (ctrl as PictureBox).Image = Window.Properties.ResourceImage.min_white_24_24_in;
            }
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void event_ctrl_MouseLeave(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null) { return; }
            if (ctrl == pictureBox_close)
            {
                (ctrl as PictureBox).Image = Window.Properties.ResourceImage.close_white_24_24;
            }
            else if (ctrl == pictureBox_min)
            {
                (ctrl as PictureBox).Image = Window.Properties.ResourceImage.min_white_24_24;
            }
        }
    }
}
