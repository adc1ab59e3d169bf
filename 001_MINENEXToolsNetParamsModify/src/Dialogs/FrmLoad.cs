/*
 * Shows a borderless splash form with a marquee progress bar while startup steps are reported. Its
 * Load event hands loadThreadFunc to a worker thread, which posts three status texts with short
 * pauses and then closes the form with DialogResult.OK. Clicking the close picture ends it early
 * with Cancel. Hovering the close picture turns its image red and hovering the company label shows
 * the main window's version; both are restored on leave.
 */
using System;
using MINENEX.Tools.NetParamsModify.IWindows;
using System.Drawing;
using System.Resources;
using TordeRix.Delegate;
using System.Threading;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    public class FrmLoad : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.ProgressBar progressBar_info;
        private System.Windows.Forms.PictureBox pictureBox_close;
        private System.Windows.Forms.ToolTip toolTip_info;
        private System.Windows.Forms.Label label_company;
        /// <summary>
        /// Resource lookup for this form's type. It is created before InitializeComponent so that
        /// InitializeOtherComponent can read its strings.
        /// </summary>
        private System.Resources.ResourceManager rm;
        private string readingConfigText;
        private string initNetworkText;
        private string openingMainWindowText;
        private IMainWindow _mainWindow;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: applies resources to each control, sets up the marquee bar and the
        /// tooltip delays, and adds the controls to the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoad));
            this.label_info = new System.Windows.Forms.Label();
            this.label_title = new System.Windows.Forms.Label();
            this.progressBar_info = new System.Windows.Forms.ProgressBar();
            this.pictureBox_close = new System.Windows.Forms.PictureBox();
            this.toolTip_info = new System.Windows.Forms.ToolTip(this.components);
            this.label_company = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
            this.SuspendLayout();
            // 
            // label_info
            // 
            resources.ApplyResources(this.label_info, "label_info");
            this.label_info.BackColor = System.Drawing.Color.Transparent;
            this.label_info.Name = "label_info";
            this.toolTip_info.SetToolTip(this.label_info, resources.GetString("label_info.ToolTip"));
            // 
            // label_title
            // 
            resources.ApplyResources(this.label_title, "label_title");
            this.label_title.BackColor = System.Drawing.Color.Transparent;
            this.label_title.Name = "label_title";
            this.toolTip_info.SetToolTip(this.label_title, resources.GetString("label_title.ToolTip"));
            // 
            // progressBar_info
            // 
            resources.ApplyResources(this.progressBar_info, "progressBar_info");
            this.progressBar_info.MarqueeAnimationSpeed = 20;
            this.progressBar_info.Name = "progressBar_info";
            this.progressBar_info.Step = 20;
            this.progressBar_info.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolTip_info.SetToolTip(this.progressBar_info, resources.GetString("progressBar_info.ToolTip"));
            // 
            // pictureBox_close
            // 
            resources.ApplyResources(this.pictureBox_close, "pictureBox_close");
            this.pictureBox_close.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_close.Image = global::MINENEX.Tools.NetParamsModify.ResImages.close_white_24_24;
            this.pictureBox_close.Name = "pictureBox_close";
            this.pictureBox_close.TabStop = false;
            this.toolTip_info.SetToolTip(this.pictureBox_close, resources.GetString("pictureBox_close.ToolTip"));
            // 
            // toolTip_info
            // 
            this.toolTip_info.AutomaticDelay = 100;
            this.toolTip_info.AutoPopDelay = 3000;
            this.toolTip_info.InitialDelay = 100;
            this.toolTip_info.ReshowDelay = 20;
            // 
            // label_company
            // 
            resources.ApplyResources(this.label_company, "label_company");
            this.label_company.BackColor = System.Drawing.Color.Transparent;
            this.label_company.Name = "label_company";
            this.toolTip_info.SetToolTip(this.label_company, resources.GetString("label_company.ToolTip"));
            // 
            // FrmLoad
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::MINENEX.Tools.NetParamsModify.ResImages.bk_clr_1;
            this.Controls.Add(this.label_company);
            this.Controls.Add(this.pictureBox_close);
            this.Controls.Add(this.progressBar_info);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.label_info);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoad";
            this.toolTip_info.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// InitializeOtherComponent needs the controls built by InitializeComponent, so the order
        /// matters. The main window is read only later, when the company label is hovered.
        /// </summary>
        public FrmLoad(IMainWindow mainWindow)
        {
            rm = new System.Resources.ResourceManager(typeof(MINENEX.Tools.NetParamsModify.Dialogs.FrmLoad));
            InitializeComponent();
            _mainWindow = mainWindow;
            InitializeOtherComponent();
        }
        /// <summary>
        /// Puts a "V" before the main window's Version. It requires the constructor to have been
        /// given a non-null main window.
        /// </summary>
        public string versionInfo
        {
            get
            {
                return string.Format("V{0} from Contoso Labs.", _mainWindow.Version);
            }
        }
        /// <summary>
        /// The company label shows this fixed run of spaces, not an empty string, while it is not
        /// hovered.
        /// </summary>
        public string emptyVersionInfo
        {
            get { return "                              "; }
        }
        /// <summary>
        /// Wires the events, starts the status label blank, and loads the three status texts and
        /// the close tooltip from the resources.
        /// </summary>
        private void InitializeOtherComponent()
        {
            Load += event_this_load;
            label_info.Text = "";
            label_company.Text = emptyVersionInfo;
            label_company.MouseEnter += event_ctrl_MouseEnter;
            label_company.MouseLeave += event_ctrl_MouseLeave;

            readingConfigText = rm.GetString("String2");
            initNetworkText = rm.GetString("String3");
            openingMainWindowText = rm.GetString("String4");

            toolTip_info.SetToolTip(pictureBox_close, rm.GetString("String1"));
            pictureBox_close.Click += event_this_close;
            pictureBox_close.MouseEnter += event_ctrl_MouseEnter;
            pictureBox_close.MouseLeave += event_ctrl_MouseLeave;
        }

        /// <summary>
        /// loadThreadFunc runs on a worker thread, so label updates are marshalled onto the form's
        /// thread. BeginInvokeHandler drops them once the close button has already closed the splash.
        /// </summary>
        private void InvokeShowLoadInfo(string info)
        {
            MyInvoker.BeginInvokeHandler(this, new MyParamInvokeHandler(obj =>
            {
                label_info.Text = obj.ToString();
            }), info);
        }

        /// <summary>
        /// The result is boxed as a DialogResult and unboxed in the callback, so the form's own
        /// thread sets OK or Cancel before closing.
        /// </summary>
        private void InvokeCloseWindow(bool isOk)
        {
            MyInvoker.BeginInvokeHandler(this, new MyParamInvokeHandler(obj =>
            {
                DialogResult = (DialogResult)obj;
                Close();
            }), isOk ? DialogResult.OK : DialogResult.Cancel);
        }

        /// <summary>
        /// The pauses total 1100 ms: 100 before the first status, then 200, 500 and 300 before
        /// closing with OK. They only pace the messages; no other work runs between them.
        /// </summary>
        private void loadThreadFunc(object param)
        {
            Thread.Sleep(100);
            InvokeShowLoadInfo(readingConfigText);
            Thread.Sleep(200);
            InvokeShowLoadInfo(initNetworkText);
            Thread.Sleep(500);
            InvokeShowLoadInfo(openingMainWindowText);
            Thread.Sleep(300);
            InvokeCloseWindow(true);
        }

        /// <summary>
        /// Starts loadThreadFunc through MyInvoker with a null argument, which the thread function
        /// does not use.
        /// </summary>
        private void event_this_load(object sender, EventArgs e)
        {
            MyParamInvokeHandler handler = loadThreadFunc;
            MyInvoker.InvokeHandlerThread(handler, null, true);
        }

        /// <summary>
        /// Cancel tells the caller the splash was dismissed before the load sequence finished.
        /// </summary>
        private void event_this_close(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region 控件事件
        /// <summary>
        /// Shared by the close picture and the company label; any other sender leaves everything
        /// unchanged.
        /// </summary>
        private void event_ctrl_MouseEnter(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            {
                return;
            }

            if (ctrl == pictureBox_close)
            {
                pictureBox_close.Image = ResImages.close_red_24_24;
            }
            else if (ctrl == label_company)
            {
                label_company.Text = versionInfo;
            }
        }

        private void event_ctrl_MouseLeave(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            {
                return;
            }

            if (ctrl == pictureBox_close)
            {
                pictureBox_close.Image = ResImages.close_white_24_24;
            }
            else if (ctrl == label_company)
            {
                label_company.Text = emptyVersionInfo;
            }
        }
        #endregion

    }
}
