/*
 * Base for the tool's borderless dialogs. With the system frame removed, a top panel supplies the
 * title label, hover-highlighted minimize and close icons, and window dragging. The constructor
 * builds the designer controls first and then wires tooltips and handlers onto them, so derived
 * forms get this behaviour just by running the base constructor. Title, MinimumVisible and
 * CloseVisible expose the label and icons to subclasses, and the minimize icon is hidden again
 * when the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TordeRix.Delegate;
using MINENEX.Tools.NetParamsModify.Properties;
using System.Resources;

namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    /// <summary>
    /// 普通的无边框窗口
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
            // rm must exist before InitializeOtherComponent, which reads the close and minimize
            // tooltip texts from it. The null initializer at its declaration has already run by
            // this point, so this assignment is the value that sticks.
            rm = new ResourceManager(typeof(FrmBase));
            InitializeComponent();
            // Runs after InitializeComponent so the controls exist, and its tooltip texts replace
            // those the designer applied from resources.
            InitializeOtherComponent();
        }
        private IContainer components;

        #region 窗口控件

        private Panel panel_top;
        private Label label_title;
        private Panel panel_top_right;
        private Panel panel_top_right_top;
        private PictureBox pictureBox_min;
        private PictureBox pictureBox_close;
        private ToolTip toolTip_info;
        #endregion

        #region 窗口属性
        /// <summary>
        /// 窗口标题
        /// </summary>
        public string Title
        {
            get { return this.label_title.Text; }
            set { this.label_title.Text = value; }
        }
        /// <summary>
        /// 最小化按钮
        /// </summary>
        public bool MinimumVisible
        {
            get { return this.pictureBox_min.Visible; }
            set { this.pictureBox_min.Visible = value; }
        }
        /// <summary>
        /// 关闭按钮
        /// </summary>
        public bool CloseVisible
        {
            get { return this.pictureBox_close.Visible; }
            set { this.pictureBox_close.Visible = value; }
        }
        #endregion

        #region 私有方法
        private void InitializeOtherComponent()
        {
            this.Title = "";
            this.Load += new EventHandler(this.event_this_load);

            toolTip_info.SetToolTip(pictureBox_close, rm.GetString("String1"));
            // Close and minimize share one pair of hover handlers, which tell the two icons apart
            // by comparing the sender.
            this.pictureBox_close.Click += new EventHandler(this.event_this_close);
            this.pictureBox_close.MouseEnter += new EventHandler(this.event_ctrl_MouseEnter);
            this.pictureBox_close.MouseLeave += new EventHandler(this.event_ctrl_MouseLeave);

            toolTip_info.SetToolTip(pictureBox_min, rm.GetString("String2"));
            this.pictureBox_min.Click += new EventHandler(this.event_this_minimum);
            this.pictureBox_min.MouseEnter += new EventHandler(this.event_ctrl_MouseEnter);
            this.pictureBox_min.MouseLeave += new EventHandler(this.event_ctrl_MouseLeave);

            // Every part of the top bar that is not a button starts a drag, so the frameless
            // window can be moved from anywhere on it.
            this.label_title.MouseDown += new MouseEventHandler(this.event_this_move_MouseDown);
            this.panel_top.MouseDown += new MouseEventHandler(this.event_this_move_MouseDown);
            this.panel_top_right.MouseDown += new MouseEventHandler(this.event_this_move_MouseDown);
            this.panel_top_right_top.MouseDown += new MouseEventHandler(this.event_this_move_MouseDown);
        }
        /// <summary>
        /// 修改标题
        /// </summary>
        public void InvokeSetCaption(string info)
        {
            // Hands the caption change to MyInvoker together with this form, unlike the Title
            // setter, which writes the label directly. The lambda calls ToString on the value it
            // receives, so that value must not be null.
            MyInvoker.InvokeHandler(this, new MyParamInvokeHandler((obj) => this.label_title.Text = obj.ToString()), info);
        }
        #endregion

        #region 事件处理
        ResourceManager rm = null;
        private void event_this_load(object sender, EventArgs e)
        {
            // Runs at Load, after any derived constructor has finished, so setting MinimumVisible
            // to true in a constructor is undone. Set it after the form has loaded to keep the
            // button visible.
            this.MinimumVisible = false;
        }
        private void event_this_move_MouseDown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            // Mouse capture is dropped so the system can take over the mouse. The move command
            // combined with the caption hit-test code then starts the standard Windows title-bar
            // drag for this borderless form.
            WinAPI.ReleaseCapture();
            WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, WinAPI.SC_MOVE + WinAPI.HTCAPTION, 0);
            this.Cursor = Cursors.Default; 
        }
        private void event_this_minimum(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }
        private void event_this_close(object sender, EventArgs e)
        {
            // The Cancel result lets ShowDialog callers tell a close from an accept. Close is
            // still needed for forms shown modelessly, where setting DialogResult does not close
            // them.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void event_ctrl_MouseEnter(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            {
                return;
            }
            // Swaps in the highlighted image while the pointer is over the icon.
            // event_ctrl_MouseLeave restores the normal images, which must match the designer's
            // initial ones.
            if (ctrl == this.pictureBox_close)
            {
                ((PictureBox)ctrl).Image = ResImages.close_red_24_24;
            }
            else if (ctrl == this.pictureBox_min)
            {
                ((PictureBox)ctrl).Image = ResImages.min_white_24_24_in;
            }
        }
        private void event_ctrl_MouseLeave(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            {
                return;
            }
            if (ctrl == this.pictureBox_close)
            {
                ((PictureBox)ctrl).Image = ResImages.close_white_24_24;
            }
            else if (ctrl == this.pictureBox_min)
            {
                ((PictureBox)ctrl).Image = ResImages.min_white_24_24;
            }
        }
        #endregion

        #region 窗口生成的代码
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
         
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.toolTip_info = new System.Windows.Forms.ToolTip(this.components);
            this.panel_top = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.panel_top_right = new System.Windows.Forms.Panel();
            this.panel_top_right_top = new System.Windows.Forms.Panel();
            this.pictureBox_min = new System.Windows.Forms.PictureBox();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.panel_top.SuspendLayout();
            this.panel_top_right.SuspendLayout();
            this.panel_top_right_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip_info
            // 
            this.toolTip_info.AutomaticDelay = 200;
            this.toolTip_info.AutoPopDelay = 3000;
            this.toolTip_info.InitialDelay = 200;
            this.toolTip_info.ReshowDelay = 40;
            // 
            // panel_top
            // 
            resources.ApplyResources(this.panel_top, "panel_top");
            this.panel_top.BackgroundImage = global::MINENEX.Tools.NetParamsModify.ResImages.bk_clr_1;
            this.panel_top.Controls.Add(this.label_title);
            this.panel_top.Controls.Add(this.panel_top_right);
            this.panel_top.Name = "panel_top";
            this.toolTip_info.SetToolTip(this.panel_top, resources.GetString("panel_top.ToolTip"));
            // 
            // label_title
            // 
            resources.ApplyResources(this.label_title, "label_title");
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.ForeColor = System.Drawing.Color.White;
            this.label_title.Name = "label_title";
            this.toolTip_info.SetToolTip(this.label_title, resources.GetString("label_title.ToolTip"));
            // 
            // panel_top_right
            // 
            resources.ApplyResources(this.panel_top_right, "panel_top_right");
            this.panel_top_right.BackColor = System.Drawing.Color.Transparent;
            this.panel_top_right.Controls.Add(this.panel_top_right_top);
            this.panel_top_right.Name = "panel_top_right";
            this.toolTip_info.SetToolTip(this.panel_top_right, resources.GetString("panel_top_right.ToolTip"));
            // 
            // panel_top_right_top
            // 
            resources.ApplyResources(this.panel_top_right_top, "panel_top_right_top");
            this.panel_top_right_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top_right_top.Controls.Add(this.pictureBox_min);
            this.panel_top_right_top.Controls.Add(this.pictureBox_close);
            this.panel_top_right_top.Name = "panel_top_right_top";
            this.toolTip_info.SetToolTip(this.panel_top_right_top, resources.GetString("panel_top_right_top.ToolTip"));
            // 
            // pictureBox_min
            // 
            resources.ApplyResources(this.pictureBox_min, "pictureBox_min");
            this.pictureBox_min.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_min.Image = global::MINENEX.Tools.NetParamsModify.ResImages.min_white_24_24;
            this.pictureBox_min.Name = "pictureBox_min";
            this.pictureBox_min.TabStop = false;
            this.pictureBox_min.Tag = "最小化";
            this.toolTip_info.SetToolTip(this.pictureBox_min, resources.GetString("pictureBox_min.ToolTip"));
            // 
            // pictureBox_close
            // 
            resources.ApplyResources(this.pictureBox_close, "pictureBox_close");
            this.pictureBox_close.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_close.Image = global::MINENEX.Tools.NetParamsModify.ResImages.close_white_24_24;
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.TabStop = false;
            this.pictureBox_close.Tag = "退出";
            this.toolTip_info.SetToolTip(this.pictureBox_close, resources.GetString("pictureBox_close.ToolTip"));
            // 
            // FrmBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.panel_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBase";
            this.toolTip_info.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.panel_top_right.ResumeLayout(false);
            this.panel_top_right_top.ResumeLayout(false);
            this.panel_top_right_top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
