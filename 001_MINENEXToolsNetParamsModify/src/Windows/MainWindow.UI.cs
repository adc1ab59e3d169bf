/*
 * Declares the controls and fields of the borderless main form and builds its layout: a black top
 * bar holding the title, the option, help, minimize and close picture buttons, and a docking panel
 * below it that acts as the MDI host for child windows. Layout text and tooltips are loaded from
 * the form's resources. The dock skin created here is recolored later by MainWindow's own setup
 * code.
 */
using MINENEX.Tools.NetParamsModify.IWindows;
using MINENEX.Window.UI.Docking;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify.Windows {
	partial class MainWindow {
		private IContainer components;
		//======================================================
		private Panel panel_top;
		private Panel panel_top_right;
		private Panel panel_top_right_top;
		private PictureBox pictureBox_min;
		private PictureBox pictureBox_close;
		private Label label_title;
		private PictureBox pictureBox_option;
		private ToolTip toolTip_info;
		private PictureBox pictureBox_help;
		private DockPanel window_container;

		//======================================================
		private ResourceManager rm;
		/// <summary>
		/// Created in InitializeSubWindows and docked as the one document tab that cannot be
		/// closed; other code reaches it through _NativeWindow.
		/// </summary>
		private ALWindow _native_window;
		private List<ISubWindow> _extra_windows;
		//======================================================
		private TordeRix.Crypt.MyDES _des;
		//======================================================

		// 清理正在使用的所有资源。
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		//========================================================================
		// 设计器支持所需的方法 - 不要修改
		// 使用代码编辑器修改此方法的内容。
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			MINENEX.Window.UI.Docking.DockPanelSkin dockPanelSkin1 = new MINENEX.Window.UI.Docking.DockPanelSkin();
			MINENEX.Window.UI.Docking.AutoHideStripSkin autoHideStripSkin1 = new MINENEX.Window.UI.Docking.AutoHideStripSkin();
			MINENEX.Window.UI.Docking.DockPanelGradient dockPanelGradient1 = new MINENEX.Window.UI.Docking.DockPanelGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient1 = new MINENEX.Window.UI.Docking.TabGradient();
			MINENEX.Window.UI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new MINENEX.Window.UI.Docking.DockPaneStripSkin();
			MINENEX.Window.UI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new MINENEX.Window.UI.Docking.DockPaneStripGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient2 = new MINENEX.Window.UI.Docking.TabGradient();
			MINENEX.Window.UI.Docking.DockPanelGradient dockPanelGradient2 = new MINENEX.Window.UI.Docking.DockPanelGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient3 = new MINENEX.Window.UI.Docking.TabGradient();
			MINENEX.Window.UI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new MINENEX.Window.UI.Docking.DockPaneStripToolWindowGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient4 = new MINENEX.Window.UI.Docking.TabGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient5 = new MINENEX.Window.UI.Docking.TabGradient();
			MINENEX.Window.UI.Docking.DockPanelGradient dockPanelGradient3 = new MINENEX.Window.UI.Docking.DockPanelGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient6 = new MINENEX.Window.UI.Docking.TabGradient();
			MINENEX.Window.UI.Docking.TabGradient tabGradient7 = new MINENEX.Window.UI.Docking.TabGradient();
			this.toolTip_info = new System.Windows.Forms.ToolTip(this.components);
			this.panel_top = new System.Windows.Forms.Panel();
			this.pictureBox_option = new System.Windows.Forms.PictureBox();
			this.label_title = new System.Windows.Forms.Label();
			this.panel_top_right = new System.Windows.Forms.Panel();
			this.panel_top_right_top = new System.Windows.Forms.Panel();
			this.pictureBox_help = new System.Windows.Forms.PictureBox();
			this.pictureBox_min = new System.Windows.Forms.PictureBox();
			this.pictureBox_close = new System.Windows.Forms.PictureBox();
			this.window_container = new MINENEX.Window.UI.Docking.DockPanel();
			this.panel_top.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_option)).BeginInit();
			this.panel_top_right.SuspendLayout();
			this.panel_top_right_top.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_help)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).BeginInit();
			this.SuspendLayout();
			this.toolTip_info.AutomaticDelay = 200;
			this.toolTip_info.AutoPopDelay = 3000;
			this.toolTip_info.InitialDelay = 200;
			this.toolTip_info.ReshowDelay = 40;
			resources.ApplyResources(this.panel_top, "panel_top");
			this.panel_top.BackColor = System.Drawing.Color.Black;
			this.panel_top.BackgroundImage = ResImages.bk_clr_1;
			this.panel_top.Controls.Add(this.pictureBox_option);
			this.panel_top.Controls.Add(this.label_title);
			this.panel_top.Controls.Add(this.panel_top_right);
			this.panel_top.Name = "panel_top";
			this.toolTip_info.SetToolTip(this.panel_top, resources.GetString("panel_top.ToolTip"));
			resources.ApplyResources(this.pictureBox_option, "pictureBox_option");
			this.pictureBox_option.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_option.BackgroundImage = ResImages.opt_white_24_24;
			this.pictureBox_option.Name = "pictureBox_option";
			this.pictureBox_option.TabStop = false;
			this.pictureBox_option.Tag = "选项";
			this.toolTip_info.SetToolTip(this.pictureBox_option, resources.GetString("pictureBox_option.ToolTip"));
			resources.ApplyResources(this.label_title, "label_title");
			this.label_title.BackColor = System.Drawing.Color.Transparent;
			this.label_title.ForeColor = System.Drawing.Color.White;
			this.label_title.Name = "label_title";
			this.toolTip_info.SetToolTip(this.label_title, resources.GetString("label_title.ToolTip"));
			resources.ApplyResources(this.panel_top_right, "panel_top_right");
			this.panel_top_right.BackColor = System.Drawing.Color.Transparent;
			this.panel_top_right.Controls.Add(this.panel_top_right_top);
			this.panel_top_right.Name = "panel_top_right";
			this.toolTip_info.SetToolTip(this.panel_top_right, resources.GetString("panel_top_right.ToolTip"));
			resources.ApplyResources(this.panel_top_right_top, "panel_top_right_top");
			this.panel_top_right_top.BackColor = System.Drawing.Color.Transparent;
			this.panel_top_right_top.Controls.Add(this.pictureBox_help);
			this.panel_top_right_top.Controls.Add(this.pictureBox_min);
			this.panel_top_right_top.Controls.Add(this.pictureBox_close);
			this.panel_top_right_top.Name = "panel_top_right_top";
			this.toolTip_info.SetToolTip(this.panel_top_right_top, resources.GetString("panel_top_right_top.ToolTip"));
			resources.ApplyResources(this.pictureBox_help, "pictureBox_help");
			this.pictureBox_help.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_help.BackgroundImage = ResImages.question_white_24_24;
			this.pictureBox_help.Name = "pictureBox_help";
			this.pictureBox_help.TabStop = false;
			this.pictureBox_help.Tag = "帮助";
			this.toolTip_info.SetToolTip(this.pictureBox_help, resources.GetString("pictureBox_help.ToolTip"));
			resources.ApplyResources(this.pictureBox_min, "pictureBox_min");
			this.pictureBox_min.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_min.BackgroundImage = ResImages.min_white_24_24;
			this.pictureBox_min.Name = "pictureBox_min";
			this.pictureBox_min.TabStop = false;
			this.pictureBox_min.Tag = "最小化";
			this.toolTip_info.SetToolTip(this.pictureBox_min, resources.GetString("pictureBox_min.ToolTip"));
			resources.ApplyResources(this.pictureBox_close, "pictureBox_close");
			this.pictureBox_close.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_close.BackgroundImage = ResImages.close_white_24_24;
			this.pictureBox_close.Name = "pictureBox_close";
			this.pictureBox_close.TabStop = false;
			this.pictureBox_close.Tag = "退出";
			this.toolTip_info.SetToolTip(this.pictureBox_close, resources.GetString("pictureBox_close.ToolTip"));
			resources.ApplyResources(this.window_container, "window_container");
			this.window_container.ActiveAutoHideContent = null;
			this.window_container.BackColor = System.Drawing.Color.Transparent;
			this.window_container.DockBackColor = System.Drawing.SystemColors.Control;
			this.window_container.Name = "window_container";
			dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
			autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
			tabGradient1.EndColor = System.Drawing.SystemColors.Control;
			tabGradient1.StartColor = System.Drawing.SystemColors.Control;
			tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			autoHideStripSkin1.TabGradient = tabGradient1;
			autoHideStripSkin1.TextFont = new System.Drawing.Font("微软雅黑", 9F);
			dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
			tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
			tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
			dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
			dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
			dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
			tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
			dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
			dockPaneStripSkin1.TextFont = new System.Drawing.Font("微软雅黑", 9F);
			tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
			tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
			tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
			tabGradient5.EndColor = System.Drawing.SystemColors.Control;
			tabGradient5.StartColor = System.Drawing.SystemColors.Control;
			tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
			dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
			dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
			dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
			dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
			tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
			tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
			tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
			dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
			tabGradient7.EndColor = System.Drawing.Color.Transparent;
			tabGradient7.StartColor = System.Drawing.Color.Transparent;
			tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
			dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
			dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
			this.window_container.Skin = dockPanelSkin1;
			this.toolTip_info.SetToolTip(this.window_container, resources.GetString("window_container.ToolTip"));
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.window_container);
			this.Controls.Add(this.panel_top);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.IsMdiContainer = true;
			this.Name = "MainWindow";
			this.toolTip_info.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panel_top.ResumeLayout(false);
			this.panel_top.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_option)).EndInit();
			this.panel_top_right.ResumeLayout(false);
			this.panel_top_right_top.ResumeLayout(false);
			this.panel_top_right_top.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_help)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_min)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_close)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
