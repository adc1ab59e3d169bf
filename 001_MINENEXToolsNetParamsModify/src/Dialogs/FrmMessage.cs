/*
 * Builds a message box on FrmBase with an icon, the text and either OK, OK/Cancel or Yes/No
 * buttons. The constructor reads the Language registry value, sizes the form from the text and
 * presets the result returned if the box closes without a button. The Load handler then picks the
 * icon, places and labels the buttons and centres the form. A click on either button maps to
 * OK/Cancel or Yes/No, depending on the button set, and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MINENEX.Tools.NetParamsModify.Components;
using System.Resources;
using Microsoft.Win32;

namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    public class FrmMessage : FrmBase
    {
        /// <summary>
        /// Pixels per width unit counted by TextLength.
        /// </summary>
        private const int perPixel = 8;
        private MsgButton msgBtn;
        private MsgType msgType;
        private int value_Language;

        /// <summary>
        /// Unlike Device, a registry exception here is shown in a separate MessageBox before the
        /// dialog is built. value_Language still falls back to 0.
        /// </summary>
        public FrmMessage(string text, string caption, MsgButton btn, MsgType type)
        {
            string language = string.Empty;
            try
            {
                RegistryKey localmachine = Registry.LocalMachine;
                RegistryKey newparamskey = localmachine.OpenSubKey(
                    @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\NetParamsModify"
                    , false);

                if (newparamskey != null)
                {
                    // 没有 Language 值时 GetValue 返回 null，按空串处理
                    language = Convert.ToString(newparamskey.GetValue("Language"));
                    newparamskey.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            int.TryParse(language, out value_Language);

            InitializeComponent();
            this.TopMost = true;

            this.Title = caption;
            this.label_info.Text = text;
            this.msgBtn = btn;
            this.msgType = type;

            this.Load += event_this_load;
            button_ok.Click += this.event_button_click;
            button_cancel.Click += this.event_button_click;
            int length = TextLength(text);

            // Width grows with the text: "Ping failed" counts 11 units, giving 8 * 11 + icon width
            // + 20. Height stays 140 whatever the text.
            this.Width = perPixel * length + picIcon.Width + 20;
            this.Height = 140;
            // Closing through the frame instead of a button therefore yields No for Yes/No boxes
            // and Cancel otherwise.
            this.DialogResult = msgBtn == MsgButton.YesNo ? DialogResult.No : DialogResult.Cancel;
        }

        /// <summary>
        /// Characters below 127 count as one unit and all others, such as CJK characters, as two,
        /// so "测试" measures 4 units.
        /// </summary>
        private int CharLength(char c)
        {
            if (c < 127)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Sums CharLength over the whole string. Line breaks count too, so multi-line text widens
        /// the form by its total length.
        /// </summary>
        private int TextLength(string text)
        {
            int length = 0;
            foreach (var c in text)
            {
                length += CharLength(c);
            }
            return length;
        }

        /// <summary>
        /// Info, Warn and Error map to their own images; any other type falls back to the info
        /// image.
        /// </summary>
        private void SetIcon()
        {
            if (msgType == MsgType.Info)
            {
                picIcon.Image = global::MINENEX.Tools.NetParamsModify.ResImages.info;
            }
            else if (msgType == MsgType.Warn)
            {
                picIcon.Image = global::MINENEX.Tools.NetParamsModify.ResImages.warn;
            }
            else if (msgType == MsgType.Error)
            {
                picIcon.Image = global::MINENEX.Tools.NetParamsModify.ResImages.error;
            }
            else
            {
                picIcon.Image = global::MINENEX.Tools.NetParamsModify.ResImages.info;
            }
        }

        /// <summary>
        /// A single OK button is centred; two buttons sit at one third and two thirds of the width.
        /// Both positions use button_ok.Width: a width of 300 and a button of 80 put OK at 150 - 40
        /// + 5 = 115. Only Yes/No relabels the buttons: 1033 gives English, while 1028 and every
        /// other value give Chinese.
        /// </summary>
        private void SetButton()
        {
            if (msgBtn == MsgButton.OK)
            {
                Point point = new Point();
                point.X = this.Width / 2 - button_ok.Width / 2 + 5;
                point.Y = this.Height - button_ok.Height - 10;
                button_ok.Location = point;
                button_cancel.Visible = false;
            }
            else if (msgBtn == MsgButton.OKCancel)
            {
                Point point = new Point();
                point.X = this.Width / 3 - button_ok.Width / 2 + 5;
                point.Y = this.Height - button_ok.Height - 10;
                button_ok.Location = point;

                point.X = this.Width * 2 / 3 - button_ok.Width / 2 + 5;
                point.Y = this.Height - button_ok.Height - 10;
                button_cancel.Location = point;
            }
            else if (msgBtn == MsgButton.YesNo)
            {
                Point point = new Point();
                point.X = this.Width / 3 - button_ok.Width / 2 + 5;
                point.Y = this.Height - button_ok.Height - 10;
                button_ok.Location = point;

                button_ok.Text = "";
                if (value_Language == 1033)
                {
                    //English
                    button_ok.Text = "Yes(&Y)";
                }
                else if (value_Language == 1028)
                {
                    //繁體中文
                    button_ok.Text = "是(&Y)";
                }
                else
                {
                    //简体中文
                    button_ok.Text = "是(&Y)";
                }

                point.X = this.Width * 2 / 3 - button_ok.Width / 2 + 5;
                point.Y = this.Height - button_ok.Height - 10;
                button_cancel.Location = point;

                button_cancel.Text = "";
                if (value_Language == 1033)
                {
                    //English
                    button_cancel.Text = "No(&N)";
                }
                else if (value_Language == 1028)
                {
                    //繁體中文
                    button_cancel.Text = "否(&N)";
                }
                else
                {
                    //简体中文
                    button_cancel.Text = "否(&N)";
                }
            }
        }

        /// <summary>
        /// StartPosition is set to Manual so that the computed Location is kept. Without an owner
        /// the box centres on the primary screen's working area; with an owner it centres on the
        /// owner's bounds.
        /// </summary>
        private void SetPosition()
        {
            if (Owner == null)
            {
                this.StartPosition = FormStartPosition.Manual;
                Point point = new Point();
                point.X = Screen.PrimaryScreen.WorkingArea.Width / 2 - this.Width / 2;
                point.Y = Screen.PrimaryScreen.WorkingArea.Height / 2 - this.Height / 2;
                this.Location = point;
                return;
            }
            this.StartPosition = FormStartPosition.Manual;

            Point ownerPoint = Owner.Location;
            Point centerPoint = new Point();

            centerPoint.X = ownerPoint.X + Owner.Width / 2 - this.Width / 2;
            centerPoint.Y = ownerPoint.Y + Owner.Height / 2 - this.Height / 2;
            this.Location = centerPoint;
        }

        private void LoadMsgFrame()
        {
            //数据初始化
            SetIcon();
            // SetPosition runs last because it centres using the size already fixed.
            SetButton();
            SetPosition();
        }

        private void event_this_load(object sender, EventArgs e)
        {
            LoadMsgFrame();
        }

        /// <summary>
        /// For Yes/No boxes OK maps to Yes and Cancel to No. Any other sender leaves the preset
        /// result and still closes the form.
        /// </summary>
        private void event_button_click(object sender, EventArgs e)
        {
            if (sender == button_ok)
            {
                if (msgBtn == MsgButton.YesNo)
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }
            else if (sender == button_cancel)
            {
                if (msgBtn == MsgButton.YesNo)
                {
                    DialogResult = DialogResult.No;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            Close();
        }

        #region 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        /// <summary>
        /// Designer layout. The two StyleButtons are created with the components container, so
        /// Dispose releases them along with it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessage));
            this.button_ok = new MINENEX.Window.Components.StyleButton(this.components);
            this.label_info = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.button_cancel = new MINENEX.Window.Components.StyleButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.button_ok.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.button_ok.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.button_ok.ForeColor = System.Drawing.Color.White;
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = false;
            // 
            // label_info
            // 
            resources.ApplyResources(this.label_info, "label_info");
            this.label_info.Name = "label_info";
            // 
            // picIcon
            // 
            resources.ApplyResources(this.picIcon, "picIcon");
            this.picIcon.Image = global::MINENEX.Tools.NetParamsModify.ResImages.info;
            this.picIcon.Name = "picIcon";
            this.picIcon.TabStop = false;
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.button_cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.button_cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.button_cancel.ForeColor = System.Drawing.Color.White;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = false;
            // 
            // FrmMessage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CloseVisible = true;
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.button_ok);
            this.Name = "FrmMessage";
            this.Controls.SetChildIndex(this.button_ok, 0);
            this.Controls.SetChildIndex(this.label_info, 0);
            this.Controls.SetChildIndex(this.picIcon, 0);
            this.Controls.SetChildIndex(this.button_cancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private MINENEX.Window.Components.StyleButton button_ok;
        private System.Windows.Forms.Label label_info;
        private System.Windows.Forms.PictureBox picIcon;
        private MINENEX.Window.Components.StyleButton button_cancel;

        #endregion
    }
}
