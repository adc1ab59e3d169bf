/*
 * Lets the user pick a maximum IP count and a local address, loading the current values from an
 * IMainWindow and writing the choices back to it. The constructor builds the controls.
 * InitializeOtherComponent then copies MaxIPs and the saved address into those controls and lists
 * the host's addresses from DNS, filtered by the stored SelectedIpType. Pressing OK stores the
 * spinner value, the type index and the chosen address text into the same IMainWindow properties
 * and closes the dialog with DialogResult.OK.
 */
namespace MINENEX.Tools.NetParamsModify.Dialogs
{
    using MINENEX.Window.Components;
    using MINENEX.Tools.NetParamsModify.IWindows;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Resources;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class FrmOption : FrmBase
    {
        private IContainer components;
        private GroupBox groupBox_set;
        private Label label_maxip;
        private NumericUpDown numericUpDown_maxip;
        private StyleButton button_ok;
        private Label label2;
        private ComboBox comboBox_ip_type;
        private ComboBox comboBox_ip;
        private Label label1;
        /// <summary>
        /// Resource lookup for this form's strings. It is created before InitializeComponent so it
        /// is ready when InitializeOtherComponent reads the title.
        /// </summary>
        private ResourceManager rm;
        private IMainWindow _mainWindow;

        public FrmOption(IMainWindow mainWindow)
        {
            this.rm = new ResourceManager(typeof(FrmOption));
            this.InitializeComponent();
            this._mainWindow = mainWindow;
            // Must run after both InitializeComponent and the _mainWindow assignment, because it
            // writes into the created controls and reads MaxIPs and the saved addresses from the
            // main window.
            this.InitializeOtherComponent();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            this._mainWindow.MaxIPs = (int) this.numericUpDown_maxip.Value;
            this._mainWindow.SelectedIpType = this.comboBox_ip_type.SelectedIndex;
            // Type index 0 writes the IPv4 slot and any other index writes the IPv6 slot. No
            // selection (index -1) stores an empty string, and picking the blank first entry also
            // yields an empty string.
            if (this._mainWindow.SelectedIpType == 0)
            {
                if ((-1 == this.comboBox_ip.SelectedIndex) || (null == this.comboBox_ip.SelectedItem))
                {
                    this._mainWindow.SelectedIPv4 = "";
                }
                else
                {
                    this._mainWindow.SelectedIPv4 = this.comboBox_ip.SelectedItem.ToString();
                }
            }
            else if ((-1 == this.comboBox_ip.SelectedIndex) || (null == this.comboBox_ip.SelectedItem))
            {
                this._mainWindow.SelectedIPv6 = "";
            }
            else
            {
                this._mainWindow.SelectedIPv6 = this.comboBox_ip.SelectedItem.ToString();
            }
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != this.components))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmOption));
            this.groupBox_set = new GroupBox();
            this.label2 = new Label();
            this.comboBox_ip_type = new ComboBox();
            this.comboBox_ip = new ComboBox();
            this.label1 = new Label();
            this.numericUpDown_maxip = new NumericUpDown();
            this.label_maxip = new Label();
            this.button_ok = new StyleButton(this.components);
            this.groupBox_set.SuspendLayout();
            this.numericUpDown_maxip.BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.groupBox_set, "groupBox_set");
            this.groupBox_set.Controls.Add(this.label2);
            this.groupBox_set.Controls.Add(this.comboBox_ip_type);
            this.groupBox_set.Controls.Add(this.comboBox_ip);
            this.groupBox_set.Controls.Add(this.label1);
            this.groupBox_set.Controls.Add(this.numericUpDown_maxip);
            this.groupBox_set.Controls.Add(this.label_maxip);
            this.groupBox_set.Name = "groupBox_set";
            this.groupBox_set.TabStop = false;
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.comboBox_ip_type, "comboBox_ip_type");
            this.comboBox_ip_type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_ip_type.FormattingEnabled = true;
            this.comboBox_ip_type.Items.AddRange(new object[] { manager.GetString("comboBox_ip_type.Items") });
            this.comboBox_ip_type.Name = "comboBox_ip_type";
            manager.ApplyResources(this.comboBox_ip, "comboBox_ip");
            this.comboBox_ip.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_ip.FormattingEnabled = true;
            this.comboBox_ip.Name = "comboBox_ip";
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.numericUpDown_maxip, "numericUpDown_maxip");
            this.numericUpDown_maxip.Maximum = new decimal(new int[] { 0x3e8, 0, 0, 0 });
            this.numericUpDown_maxip.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_maxip.Name = "numericUpDown_maxip";
            this.numericUpDown_maxip.Value = new decimal(new int[] { 200, 0, 0, 0 });
            manager.ApplyResources(this.label_maxip, "label_maxip");
            this.label_maxip.Name = "label_maxip";
            manager.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.BackColor = Color.FromArgb(0x2b, 0x57, 0x9a);
            this.button_ok.FlatAppearance.MouseDownBackColor = Color.DarkOrange;
            this.button_ok.FlatAppearance.MouseOverBackColor = Color.DarkOrange;
            this.button_ok.ForeColor = Color.White;
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.CloseVisible = true;
            base.Controls.Add(this.button_ok);
            base.Controls.Add(this.groupBox_set);
            base.Name = "FrmOption";
            base.Controls.SetChildIndex(this.groupBox_set, 0);
            base.Controls.SetChildIndex(this.button_ok, 0);
            this.groupBox_set.ResumeLayout(false);
            this.groupBox_set.PerformLayout();
            this.numericUpDown_maxip.EndInit();
            base.ResumeLayout(false);
        }

        private void InitializeOtherComponent()
        {
            base.Title = this.rm.GetString("String1");
            // MaxIPs must lie within the spinner's range of 1 to 1000, set in InitializeComponent,
            // because NumericUpDown rejects values outside Minimum and Maximum.
            this.numericUpDown_maxip.Value = this._mainWindow.MaxIPs;
            this.MinimumVisible = false;
            this.CloseVisible = false;
            this.comboBox_ip_type.Items.Clear();
            this.comboBox_ip_type.Items.Add("IPv4");
            this.comboBox_ip_type.SelectedIndex = 0;
            this.comboBox_ip.Items.Clear();
            // The blank first entry lets the user choose no address, and a saved empty string
            // matches it.
            this.comboBox_ip.Items.Add("");
            IPAddress[] hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            if (this._mainWindow.SelectedIpType == 0)
            {
                foreach (IPAddress address in hostAddresses)
                {
                    if (Regex.Match(address.ToString(), @"\d+\.\d+\.\d+\.\d+").Success)
                    {
                        this.comboBox_ip.Items.Add(address.ToString());
                    }
                }
                // Starts unselected. If the saved IPv4 text matches no listed item, the combo
                // stays at -1, which button_ok_Click turns into an empty string.
                this.comboBox_ip.SelectedIndex = -1;
                if (0 < this.comboBox_ip.Items.Count)
                {
                    for (int i = 0; i < this.comboBox_ip.Items.Count; i++)
                    {
                        if (this._mainWindow.SelectedIPv4 == this.comboBox_ip.Items[i].ToString())
                        {
                            this.comboBox_ip.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (IPAddress address in hostAddresses)
                {
                    // Every address the IPv4 pattern rejects is listed here as an IPv6 candidate.
                    if (!Regex.Match(address.ToString(), @"\d+\.\d+\.\d+\.\d+").Success)
                    {
                        this.comboBox_ip.Items.Add(address.ToString());
                    }
                }
                this.comboBox_ip.SelectedIndex = -1;
                if (0 < this.comboBox_ip.Items.Count)
                {
                    for (int j = 0; j < this.comboBox_ip.Items.Count; j++)
                    {
                        if (this._mainWindow.SelectedIPv6 == this.comboBox_ip.Items[j].ToString())
                        {
                            this.comboBox_ip.SelectedIndex = j;
                            break;
                        }
                    }
                }
            }
        }
    }
}
