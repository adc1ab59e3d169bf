/*
 * Runs the tool's main form: it drags the borderless window from its top bar, handles the
 * minimize, close, help and about buttons, hosts docked sub-windows, and exposes shared settings
 * to other windows through IMainWindow. The constructor order matters. rm is set first,
 * InitializeComponent creates the controls, InitializeMembers sets defaults, and
 * InitializeOtherComponent wires events, recolors the dock skin, docks the native window and
 * centers the form. On Load a modal FrmLoad runs, and cancelling it closes the form. Every close
 * goes through a Yes/No confirmation.
 */
using MINENEX.LIB.NetLibrary;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Tools.NetParamsModify.IWindows;
using MINENEX.Window.UI.Docking;
using TordeRix.Crypt;
using TordeRix.Delegate;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify.Windows {
	public partial class MainWindow : Form, IMainWindow, IUnknownWindow {
		//========================================================================
		//析构函数
		~MainWindow() {
			// A finalizer runs on the garbage collector's thread at an unpredictable time after
			// the form is unreachable, so Net_Exit is not tied to the moment the window closes.
			NetClient.Net_Exit();
		}
		//========================================================================
		//构造函数
		public MainWindow() {
			// Must be assigned before InitializeOtherComponent, which reads String3 from it;
			// InitializeComponent uses its own ComponentResourceManager instead.
			rm = new ResourceManager(typeof(MainWindow));

			InitializeComponent();
			// Runs before any sub-window is created, so the IMainWindow properties and the
			// extra-window list already hold their start values.
			InitializeMembers();
			InitializeOtherComponent();
		}
		//========================================================================
		// 初始化成员变量
		private void InitializeMembers() {
			// The one cipher instance, handed to other windows through _DES.
			_des		= new MyDES("CHANGEME");

			MaxIPs		= 100;

			// Start values only; the public setters let other windows change the selection later.
			SelectedIpType  = 0;
			SelectedIPv4	= "";
			SelectedIPv6	= "";

			_extra_windows  = new List<ISubWindow>();
		}
		//========================================================================
		// 初始化其他非设计器完成的控件
		private void InitializeOtherComponent() {
			Load			+= event_this_load;
			FormClosing		+= event_this_closing;

			// With FormBorderStyle set to None the form has no system title bar, so a mouse-down
			// on the title or on any top panel starts a window drag instead.
			label_title.MouseDown		+= event_this_move_MouseDown;
			panel_top.MouseDown			+= event_this_move_MouseDown;
			panel_top_right.MouseDown	+= event_this_move_MouseDown;
			panel_top_right_top.MouseDown  += event_this_move_MouseDown;

			pictureBox_option.Click += event_this_about;
			// Replaces the resource tooltip set in InitializeComponent with the String3 text.
			toolTip_info.SetToolTip(pictureBox_option, rm.GetString("String3"));

			// Each child is cast to PictureBox, which holds because this panel contains only the
			// help, minimize and close boxes. Their Tag strings become the tooltips, and all three
			// have a Tag set, so ToString does not meet a null.
			foreach (PictureBox ctrl in panel_top_right_top.Controls) {
				ctrl.MouseEnter += event_ctrl_MouseEnter;
				ctrl.MouseLeave += event_ctrl_MouseLeave;
				toolTip_info.SetToolTip(ctrl, ctrl.Tag.ToString());
			}
			
			pictureBox_min.Click += event_this_minimum;
			pictureBox_close.Click += event_this_close;
			pictureBox_help.Click += event_this_help;
			
			// The container is recolored before the native window is docked into it.
			InitializeSubWindowContainer();
			InitializeSubWindows();

			SetStartPosition();
		}
		//========================================================================
		private void InitializeSubWindowContainer() {
			// Recolors the designer-made skin objects in place. The strips, captions and tabs all
			// get the same blue, except the active document tab, which is white with black text so
			// it stands out.
			AutoHideStripSkin asSkin  = window_container.Skin.AutoHideStripSkin;
			asSkin.DockStripGradient.StartColor  = Color.FromArgb(43, 87, 154);
			asSkin.DockStripGradient.EndColor  = Color.FromArgb(43, 87, 154);
			asSkin.TabGradient.TextColor  = Color.White;
			asSkin.TabGradient.StartColor  = Color.FromArgb(43, 87, 154);
			asSkin.TabGradient.EndColor  = Color.FromArgb(43, 87, 154);

			DockPaneStripSkin psSkin  = window_container.Skin.DockPaneStripSkin;
			psSkin.DocumentGradient.ActiveTabGradient.TextColor  = Color.Black;
			psSkin.DocumentGradient.ActiveTabGradient.StartColor  = Color.White;
			psSkin.DocumentGradient.ActiveTabGradient.EndColor  = Color.White;
		    TabGradient tg  = psSkin.DocumentGradient.InactiveTabGradient;
			tg.TextColor  = Color.White;
			tg.StartColor  = Color.FromArgb(43, 87, 154);
			tg.EndColor  = Color.FromArgb(43, 87, 154);
			DockPanelGradient dpg  = psSkin.DocumentGradient.DockStripGradient;
			dpg.StartColor  = Color.FromArgb(43, 87, 154);
			dpg.EndColor  = Color.FromArgb(43, 87, 154);

			DockPaneStripToolWindowGradient ptwg  = psSkin.ToolWindowGradient;
			ptwg.ActiveCaptionGradient.TextColor  = Color.White;
			ptwg.ActiveCaptionGradient.StartColor  = Color.FromArgb(43, 87, 154);
			ptwg.ActiveCaptionGradient.EndColor  = Color.FromArgb(43, 87, 154);
			ptwg.ActiveTabGradient.TextColor  = Color.White;
			ptwg.ActiveTabGradient.StartColor  = Color.FromArgb(43, 87, 154);
			ptwg.ActiveTabGradient.EndColor  = Color.FromArgb(43, 87, 154);
			ptwg.DockStripGradient.StartColor  = Color.FromArgb(43, 87, 154);
			ptwg.DockStripGradient.EndColor  = Color.FromArgb(43, 87, 154);
			ptwg.InactiveCaptionGradient.TextColor  = Color.White;
			ptwg.InactiveCaptionGradient.StartColor  = Color.FromArgb(43, 87, 154);
			ptwg.InactiveCaptionGradient.EndColor  = Color.FromArgb(43, 87, 154);
			ptwg.InactiveTabGradient.TextColor  = Color.White;
			ptwg.InactiveTabGradient.StartColor  = Color.FromArgb(43, 87, 154);
			ptwg.InactiveTabGradient.EndColor  = Color.FromArgb(43, 87, 154);

		    // Each docking side is given 300, and floating windows open at 800 by 600.
		    window_container.DockLeftPortion	= 300;
			window_container.DockBottomPortion	= 300;
			window_container.DockRightPortion	= 300;
			window_container.DockTopPortion		= 300;
		    window_container.DefaultFloatWindowSize  = new Size(800, 600);
		    window_container.ShowDocumentIcon  = true;
		}
		//========================================================================
		// 初始化各子窗体
		private void InitializeSubWindows() {
			// The as-cast yields null for any other type, so the following lines depend on the
			// factory returning an ALWindow here. Its close button is turned off so this main
			// document tab cannot be closed, unlike the windows created by AddWindow.
			_native_window = WindowFactory.CreateWindowInstance(EM_WINDOW_TYPE.ALWindow, null) as ALWindow;
			_native_window.CloseButton = false;
			_native_window.CloseButtonVisible = false;
			_native_window.Show(window_container, DockState.Document);
			_native_window.Activate();
		}
		//========================================================================
		// 设置窗体初始位置
		private void SetStartPosition()
		{
			int width, height;
			Point startPos;
			// Centers the form in the primary screen's working area, which excludes the taskbar.
			// For example, a 1920x1040 area and a 1200x800 form give (360, 120). A form larger
			// than the area gets a negative coordinate.
			Rectangle workingArea  = Screen.PrimaryScreen.WorkingArea;
			width  = workingArea.Width;
			height  = Screen.PrimaryScreen.WorkingArea.Height;
			startPos  = new Point((width - this.Width) / 2, (height - this.Height) / 2);

			// Manual makes the form use the Location set here rather than a system-chosen
			// position.
			StartPosition = FormStartPosition.Manual;
			Location  = startPos;
		}
		//========================================================================
		private void OpenHelpDocument() {
			// The manual is expected beside the executable; if it is missing, nothing happens.
			string path = Application.StartupPath + "\\设备网络参数修改工具操作手册.docx";
			if (!File.Exists(path)) { return; }
			try {
				// Passing the quoted path to explorer.exe opens it with its associated program,
				// and the quotes keep paths containing spaces intact. Any start failure is
				// swallowed.
				Process.Start("explorer.exe", "\"" + path + "\"");
			}
			catch { }
		}
		//========================================================================
		private void event_this_load(object sender, EventArgs e) {
			FrmLoad frm  = new FrmLoad(this);
			// Close here still raises FormClosing, so cancelling the load dialog also shows the
			// exit confirmation.
			if (DialogResult.Cancel == frm.ShowDialog()) {
				Close();
			}
		}
		//========================================================================
		private void event_this_closing(object sender, FormClosingEventArgs e) {
			// Any answer other than Yes cancels the close, and this applies to every close path,
			// including the close button and a cancelled load.
			if (DialogResult.Yes != MyMessageBox.ShowDialog(this, rm.GetString("String1"), rm.GetString("String2"), MsgButton.YesNo, MsgType.Info))
			{
				e.Cancel = true;
			}
		}
		//========================================================================       
		private void event_this_about(object sender, EventArgs e)
		{
			using (FrmAbout frm  = new FrmAbout(this)) {
				frm.ShowDialog(this);
			}
		}
		//========================================================================
		private void event_this_move_MouseDown(object sender, EventArgs e) {
			// ReleaseCapture followed by a move system command lets Windows run its own drag loop.
			// SendMessage returns only after the drag ends, so the cursor is reset afterwards.
			this.Cursor = Cursors.Hand;
			WinAPI.ReleaseCapture();
			WinAPI.SendMessage(this.Handle, WinAPI.WM_SYSCOMMAND, WinAPI.SC_MOVE + WinAPI.HTCAPTION, 0);
			this.Cursor = Cursors.Default;
		}
		//========================================================================
		private void event_this_close(object sender, EventArgs e) {
			this.Close();
		}
		//========================================================================
		private void event_this_minimum(object sender, EventArgs e) {
			// Skips the assignment when the form is already minimized.
			if (this.WindowState != FormWindowState.Minimized) {
				this.WindowState = FormWindowState.Minimized;
			}
		}
		//========================================================================
		private void event_this_help(object sender, EventArgs e) {
			MyInvokeHandler handler  = new MyInvokeHandler(OpenHelpDocument);
			// Opens the document off the UI thread so a slow start does not freeze the form.
			MyInvoker.InvokeHandlerThread(handler, true);
		}
		//========================================================================
		private void event_ctrl_MouseEnter(object sender, EventArgs e) {
			PictureBox pictureBox  = sender as PictureBox;
			if (pictureBox == null) { return; }
			// Only the close box reacts to hover: it turns red on enter and back to white on
			// leave. The Image drawn here lies over the white BackgroundImage. Help and minimize
			// are wired but unchanged.
			if (pictureBox == this.pictureBox_close) {
				pictureBox.Image = ResImages.close_red_24_24;
			}
		}
		//========================================================================
		private void event_ctrl_MouseLeave(object sender, EventArgs e) {
			PictureBox pictureBox  = sender as PictureBox;
			if (pictureBox == null) { return; }
			if (pictureBox == this.pictureBox_close) {
				pictureBox.Image = ResImages.close_white_24_24;
			}
		}
		//========================================================================
		//实现IMainWindow接口
		public string Version { get { return "1.04.2"; } }
		public string UpdateTime { get { return "2020-01-13"; } }
		/// <summary>
		/// These properties are the shared state that other windows read and write through
		/// IMainWindow.
		/// </summary>
		public int MaxIPs { get; set; }
		public string SelectedIPv4 { get; set; }
		public string SelectedIPv6 { get; set; }
		public int SelectedIpType { get; set; }

		public MyDES _DES {
			get { return _des;}
		}

		public EM_WINDOW_TYPE _WndType {
			get { return EM_WINDOW_TYPE.MainWindow; }
		}

		public IALWindow _NativeWindow {
			get { return _native_window; }
		}

		/// <summary>
		/// Returns the live list rather than a copy. AddWindow does not add to it.
		/// </summary>
		public List<ISubWindow> _ExtraWindows {
			get { return _extra_windows; }
		}

		//========================================================================
		public string ShowOpenFileDialog(string title, string filter) {
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.CheckPathExists = true;
			ofd.RestoreDirectory = true;
			ofd.Title = title;
			ofd.Filter = filter;
			if (DialogResult.OK != ofd.ShowDialog(this)) {
				// Null signals that the user cancelled.
				return null;
			}
			return ofd.FileName;
		}
		//========================================================================
		public string ShowSaveFileDialog(string title, string filter) {
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.CheckPathExists = true;
			sfd.RestoreDirectory = true;
			sfd.Title = title;
			sfd.Filter = filter;
			// Appends the selected filter's extension when the user types a name without one.
			sfd.AddExtension = true;
			if (DialogResult.OK != sfd.ShowDialog(this)) {
				return null;
			}
			return sfd.FileName;
		}
		//========================================================================
		public IUnknownWindow AddWindow(EM_WINDOW_TYPE type) {
			// The result is cast to DockContent, so the factory must return one for every type
			// passed here. These windows are closable and disposed on close, since HideOnClose is
			// false.
			IUnknownWindow wnd = WindowFactory.CreateWindowInstance(type, null);
			((DockContent)wnd).CloseButton = true;
			((DockContent)wnd).CloseButtonVisible = true;
			((DockContent)wnd).HideOnClose = false;
			((DockContent)wnd).Show(window_container, DockState.Document);
			return wnd;
		}
		//========================================================================
		public void ShowNotify(string info) {

		}
	}
}
