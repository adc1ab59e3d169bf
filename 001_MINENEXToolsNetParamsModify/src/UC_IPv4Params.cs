/*
 * Edits one device's IPv4 settings (address, mask, gateway, DHCP flag, password and a read-only
 * MAC) and checks them before use. Each IP field is checked when it loses focus: a rejected value
 * shows a message box built from resource texts and reselects the field. Callers then run the
 * Check methods for whole-form rules: mask agreement, password characters, and whether the new
 * address already answers a ping. They use FocusItem to send the user to a field by index.
 * Property setters and SetBackColor pass their updates to MyInvoker.InvokeHandler, while the
 * getters read the controls directly.
 */
namespace MINENEX.Tools.NetParamsModify
{
    using TordeRix.Delegate;
    using MINENEX.Tools.NetParamsModify.Windows;
    using MINENEX.Window.Control;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net.NetworkInformation;
    using System.Resources;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class UC_IPv4Params : UserControl
    {
        private ResourceManager rm;
        /// <summary>
        /// A caption plus twelve message texts: one per field (address, mask, gateway) for each of
        /// the four rejected cases, which are all zeros, a first octet of 0, a first octet of 127,
        /// and 255.255.255.255.
        /// </summary>
        private string promptCaption;
        private string addressZeroText;
        private string addressFirstZeroText;
        private string addressLoopbackText;
        private string addressBroadcastText;
        private string maskZeroText;
        private string maskFirstZeroText;
        private string maskLoopbackText;
        private string maskBroadcastText;
        private string gatewayZeroText;
        private string gatewayFirstZeroText;
        private string gatewayLoopbackText;
        private string gatewayBroadcastText;
        private IContainer components;
        private IPCtrl ipCtrl_ipv4_default_gateway;
        private IPCtrl ipCtrl_ipv4_submask;
        private IPCtrl ipCtrl_ipv4_addr;
        private CheckBox checkBox_ipv4_dhcp_enable;
        private Label label5;
        private Label label_nm_ipv4_submask;
        private Label label_nm_ipv4_addr;
        private Label label_ipv4_mac;
        private TextBox textBox_mac;
        private Label label1;
        private TextBox textBox_pswd;
        private CheckBox checkBox_pswd;

        public UC_IPv4Params()
        {
            this.rm = new ResourceManager(typeof(UC_IPv4Params));
            this.promptCaption = this.rm.GetString("String1");
            this.addressZeroText = this.rm.GetString("String2");
            this.addressFirstZeroText = this.rm.GetString("String3");
            this.addressLoopbackText = this.rm.GetString("String4");
            this.addressBroadcastText = this.rm.GetString("String5");
            this.maskZeroText = this.rm.GetString("String6");
            this.maskFirstZeroText = this.rm.GetString("String7");
            this.maskLoopbackText = this.rm.GetString("String8");
            this.maskBroadcastText = this.rm.GetString("String9");
            this.gatewayZeroText = this.rm.GetString("String10");
            this.gatewayFirstZeroText = this.rm.GetString("String11");
            this.gatewayLoopbackText = this.rm.GetString("String12");
            this.gatewayBroadcastText = this.rm.GetString("String13");
            // The texts are loaded before the controls exist. The handlers are attached only after
            // InitializeComponent, because the controls they attach to are created there.
            this.InitializeComponent();
            base.DoubleBuffered = true;
            // The password starts masked; checkBox_pswd_CheckedChanged reveals it only while the
            // box is checked.
            this.textBox_pswd.PasswordChar = '*';
            this.checkBox_pswd.CheckedChanged += new EventHandler(this.checkBox_pswd_CheckedChanged);
            this.ipCtrl_ipv4_addr.Validated += new EventHandler(this.ipCtrl_ipv4_addr_Validated);
            this.ipCtrl_ipv4_submask.Validated += new EventHandler(this.ipCtrl_ipv4_submask_Validated);
            this.ipCtrl_ipv4_default_gateway.Validated += new EventHandler(this.ipCtrl_ipv4_default_gateway_Validated);
        }

        public bool CheckIpv4Params()
        {
            return ((("0.0.0.0" != this.ipCtrl_ipv4_addr.IPv4) && ("0.0.0.0" != this.ipCtrl_ipv4_submask.IPv4)) && ("0.0.0.0" != this.ipCtrl_ipv4_default_gateway.IPv4));
        }

        public bool CheckIPMaskGateway()
        {
            string mask = this.ipCtrl_ipv4_submask.IPv4;
            string gateway = this.ipCtrl_ipv4_default_gateway.IPv4;
            string address = this.ipCtrl_ipv4_addr.IPv4;
            string[] maskOctets = mask.Split('.');
            string[] gatewayOctets = gateway.Split('.');
            string[] addressOctets = address.Split('.');
            try
            {
                // The mask's octet count drives the loop. A non-numeric octet, or an address or
                // gateway with fewer octets, throws, and the catch turns that into false.
                for (int i = 0; i < maskOctets.Length; i++)
                {
                    if ((int.Parse(gatewayOctets[i]) & int.Parse(maskOctets[i])) != (int.Parse(addressOctets[i]) & int.Parse(maskOctets[i])))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool CheckPassword()
        {
            string input = this.textBox_pswd.Text;
            if (string.IsNullOrEmpty(input))
            {
                return false;
            }
            // Rejects any character other than letters, digits and _ . , ? # ! ; @ % $ *. For
            // example, "abc_12" passes, while "ab cd" fails on the space.
            return (!Regex.Match(input, @"[^0-9a-zA-Z_.,?#!;@%$*]").Success);
        }

        /// <summary>
        /// Returns false when Tag holds no Device. An address equal to the device's current _Ipv4
        /// passes without a ping. Any other address is pinged with a 1000 ms timeout and passes
        /// only when the reply status is not Success, so an address that already answers fails.
        /// </summary>
        public bool CheckPing()
        {
            Device device = this.Tag as Device;
            if (null == device)
            {
                return false;
            }
            string ipv4 = this.ipCtrl_ipv4_addr.IPv4;
            if (ipv4 == device._Ipv4)
            {
                return true;
            }
            IPStatus status;
            using (Ping ping = new Ping())
            {
                status = ping.Send(ipv4, 0x3e8).Status;
            }
            return (IPStatus.Success != status);
        }

        private void checkBox_pswd_CheckedChanged(object sender, EventArgs e)
        {
            // Setting PasswordChar to '\0' turns masking off, so the text shows plainly while the
            // box is checked.
            this.textBox_pswd.PasswordChar = this.checkBox_pswd.Checked ? '\0' : '*';
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != this.components))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Index 0 focuses the password, 1 the MAC box, 2 the address, 3 the mask and 4 the
        /// gateway. Any other value, negatives included, focuses the DHCP checkbox.
        /// </summary>
        public void FocusItem(int index)
        {
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                if (index == 0)
                {
                    this.textBox_pswd.Focus();
                }
                else if (1 == index)
                {
                    this.textBox_mac.Focus();
                }
                else if (2 == index)
                {
                    this.ipCtrl_ipv4_addr.Focus();
                }
                else if (3 == index)
                {
                    this.ipCtrl_ipv4_submask.Focus();
                }
                else if (4 == index)
                {
                    this.ipCtrl_ipv4_default_gateway.Focus();
                }
                else
                {
                    this.checkBox_ipv4_dhcp_enable.Focus();
                }
            }));
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UC_IPv4Params));
            this.ipCtrl_ipv4_default_gateway = new IPCtrl();
            this.ipCtrl_ipv4_submask = new IPCtrl();
            this.ipCtrl_ipv4_addr = new IPCtrl();
            this.checkBox_ipv4_dhcp_enable = new CheckBox();
            this.label5 = new Label();
            this.label_nm_ipv4_submask = new Label();
            this.label_nm_ipv4_addr = new Label();
            this.label_ipv4_mac = new Label();
            this.textBox_mac = new TextBox();
            this.label1 = new Label();
            this.textBox_pswd = new TextBox();
            this.checkBox_pswd = new CheckBox();
            base.SuspendLayout();
            manager.ApplyResources(this.ipCtrl_ipv4_default_gateway, "ipCtrl_ipv4_default_gateway");
            this.ipCtrl_ipv4_default_gateway.BackColor = Color.White;
            this.ipCtrl_ipv4_default_gateway.BorderStyle = BorderStyle.FixedSingle;
            this.ipCtrl_ipv4_default_gateway.IPv4 = "0.0.0.0";
            this.ipCtrl_ipv4_default_gateway.IPv4Field1 = 0;
            this.ipCtrl_ipv4_default_gateway.IPv4Field2 = 0;
            this.ipCtrl_ipv4_default_gateway.IPv4Field3 = 0;
            this.ipCtrl_ipv4_default_gateway.IPv4Field4 = 0;
            this.ipCtrl_ipv4_default_gateway.Name = "ipCtrl_ipv4_default_gateway";
            manager.ApplyResources(this.ipCtrl_ipv4_submask, "ipCtrl_ipv4_submask");
            this.ipCtrl_ipv4_submask.BackColor = Color.White;
            this.ipCtrl_ipv4_submask.BorderStyle = BorderStyle.FixedSingle;
            this.ipCtrl_ipv4_submask.IPv4 = "0.0.0.0";
            this.ipCtrl_ipv4_submask.IPv4Field1 = 0;
            this.ipCtrl_ipv4_submask.IPv4Field2 = 0;
            this.ipCtrl_ipv4_submask.IPv4Field3 = 0;
            this.ipCtrl_ipv4_submask.IPv4Field4 = 0;
            this.ipCtrl_ipv4_submask.Name = "ipCtrl_ipv4_submask";
            manager.ApplyResources(this.ipCtrl_ipv4_addr, "ipCtrl_ipv4_addr");
            this.ipCtrl_ipv4_addr.BackColor = Color.White;
            this.ipCtrl_ipv4_addr.BorderStyle = BorderStyle.FixedSingle;
            this.ipCtrl_ipv4_addr.IPv4 = "0.0.0.0";
            this.ipCtrl_ipv4_addr.IPv4Field1 = 0;
            this.ipCtrl_ipv4_addr.IPv4Field2 = 0;
            this.ipCtrl_ipv4_addr.IPv4Field3 = 0;
            this.ipCtrl_ipv4_addr.IPv4Field4 = 0;
            this.ipCtrl_ipv4_addr.Name = "ipCtrl_ipv4_addr";
            manager.ApplyResources(this.checkBox_ipv4_dhcp_enable, "checkBox_ipv4_dhcp_enable");
            this.checkBox_ipv4_dhcp_enable.ForeColor = SystemColors.ActiveCaptionText;
            this.checkBox_ipv4_dhcp_enable.Name = "checkBox_ipv4_dhcp_enable";
            this.checkBox_ipv4_dhcp_enable.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            manager.ApplyResources(this.label_nm_ipv4_submask, "label_nm_ipv4_submask");
            this.label_nm_ipv4_submask.Name = "label_nm_ipv4_submask";
            manager.ApplyResources(this.label_nm_ipv4_addr, "label_nm_ipv4_addr");
            this.label_nm_ipv4_addr.Name = "label_nm_ipv4_addr";
            manager.ApplyResources(this.label_ipv4_mac, "label_ipv4_mac");
            this.label_ipv4_mac.Name = "label_ipv4_mac";
            manager.ApplyResources(this.textBox_mac, "textBox_mac");
            this.textBox_mac.Name = "textBox_mac";
            this.textBox_mac.ReadOnly = true;
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.textBox_pswd, "textBox_pswd");
            this.textBox_pswd.Name = "textBox_pswd";
            manager.ApplyResources(this.checkBox_pswd, "checkBox_pswd");
            this.checkBox_pswd.Name = "checkBox_pswd";
            this.checkBox_pswd.UseVisualStyleBackColor = true;
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.checkBox_pswd);
            base.Controls.Add(this.textBox_pswd);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.textBox_mac);
            base.Controls.Add(this.label_ipv4_mac);
            base.Controls.Add(this.ipCtrl_ipv4_default_gateway);
            base.Controls.Add(this.ipCtrl_ipv4_submask);
            base.Controls.Add(this.ipCtrl_ipv4_addr);
            base.Controls.Add(this.checkBox_ipv4_dhcp_enable);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label_nm_ipv4_submask);
            base.Controls.Add(this.label_nm_ipv4_addr);
            base.Name = "UC_IPv4Params";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void ipCtrl_ipv4_addr_Validated(object sender, EventArgs e)
        {
            if ("0.0.0.0" == this.ipCtrl_ipv4_addr.IPv4)
            {
                MyMessageBox.ShowDialog(this.addressZeroText, this.promptCaption);
                this.ipCtrl_ipv4_addr.Select();
            }
            else if (0 == this.ipCtrl_ipv4_addr.IPv4Field1)
            {
                MyMessageBox.ShowDialog(this.addressFirstZeroText, this.promptCaption);
                this.ipCtrl_ipv4_addr.IPv4 = "";
                this.ipCtrl_ipv4_addr.Select();
            }
            else if (0x7f == this.ipCtrl_ipv4_addr.IPv4Field1)
            {
                MyMessageBox.ShowDialog(this.addressLoopbackText, this.promptCaption);
                this.ipCtrl_ipv4_addr.IPv4 = "";
                this.ipCtrl_ipv4_addr.Select();
            }
            else if ("255.255.255.255" == this.ipCtrl_ipv4_addr.IPv4)
            {
                MyMessageBox.ShowDialog(this.addressBroadcastText, this.promptCaption);
                this.ipCtrl_ipv4_addr.IPv4 = "";
                this.ipCtrl_ipv4_addr.Select();
            }
        }

        /// <summary>
        /// Applies the same four checks and outcomes as the address handler, using the gateway
        /// texts.
        /// </summary>
        private void ipCtrl_ipv4_default_gateway_Validated(object sender, EventArgs e)
        {
            if ("0.0.0.0" == this.ipCtrl_ipv4_default_gateway.IPv4)
            {
                MyMessageBox.ShowDialog(this.gatewayZeroText, this.promptCaption);
                this.ipCtrl_ipv4_default_gateway.Select();
            }
            else if (0 == this.ipCtrl_ipv4_default_gateway.IPv4Field1)
            {
                MyMessageBox.ShowDialog(this.gatewayFirstZeroText, this.promptCaption);
                this.ipCtrl_ipv4_default_gateway.IPv4 = "";
                this.ipCtrl_ipv4_default_gateway.Select();
            }
            else if (0x7f == this.ipCtrl_ipv4_default_gateway.IPv4Field1)
            {
                MyMessageBox.ShowDialog(this.gatewayLoopbackText, this.promptCaption);
                this.ipCtrl_ipv4_default_gateway.IPv4 = "";
                this.ipCtrl_ipv4_default_gateway.Select();
            }
            else if ("255.255.255.255" == this.ipCtrl_ipv4_default_gateway.IPv4)
            {
                MyMessageBox.ShowDialog(this.gatewayBroadcastText, this.promptCaption);
                this.ipCtrl_ipv4_default_gateway.IPv4 = "";
                this.ipCtrl_ipv4_default_gateway.Select();
            }
        }

        private void ipCtrl_ipv4_submask_Validated(object sender, EventArgs e)
        {
            if ("0.0.0.0" == this.ipCtrl_ipv4_submask.IPv4)
            {
                MyMessageBox.ShowDialog(this.maskZeroText, this.promptCaption);
                this.ipCtrl_ipv4_submask.Select();
            }
            else if (0 == this.ipCtrl_ipv4_submask.IPv4Field1)
            {
                MyMessageBox.ShowDialog(this.maskFirstZeroText, this.promptCaption);
                this.ipCtrl_ipv4_submask.IPv4 = "";
                this.ipCtrl_ipv4_submask.Select();
            }
            else if (0x7f == this.ipCtrl_ipv4_submask.IPv4Field1)
            {
                MyMessageBox.ShowDialog(this.maskLoopbackText, this.promptCaption);
                this.ipCtrl_ipv4_submask.IPv4 = "";
                this.ipCtrl_ipv4_submask.Select();
            }
            else if ("255.255.255.255" == this.ipCtrl_ipv4_submask.IPv4)
            {
                MyMessageBox.ShowDialog(this.maskBroadcastText, this.promptCaption);
                this.ipCtrl_ipv4_submask.IPv4 = "";
                this.ipCtrl_ipv4_submask.Select();
            }
        }

        /// <summary>
        /// Like the property setters below, passes the change to MyInvoker.InvokeHandler with this
        /// control instead of assigning it directly.
        /// </summary>
        public void SetBackColor(Color clr)
        {
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                this.BackColor = clr;
            }));
        }

        public string DefaultGateway
        {
            get
            {
                return this.ipCtrl_ipv4_default_gateway.IPv4;
            }
            set
            {
                MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                    this.ipCtrl_ipv4_default_gateway.IPv4 = value;
                }));
            }
        }

        public bool DhcpEnable
        {
            get
            {
                return this.checkBox_ipv4_dhcp_enable.Checked;
            }
            set
            {
                MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                    this.checkBox_ipv4_dhcp_enable.Checked = value;
                }));
            }
        }

        /// <summary>
        /// The getter reads the address control's dotted text directly; this is the same value that
        /// CheckPing and CheckIPMaskGateway compare.
        /// </summary>
        public string IPv4
        {
            get
            {
                return this.ipCtrl_ipv4_addr.IPv4;
            }
            set
            {
                MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                    this.ipCtrl_ipv4_addr.IPv4 = value;
                }));
            }
        }

        /// <summary>
        /// textBox_mac is read-only to the user, so its text is filled through this setter rather
        /// than typed.
        /// </summary>
        public string MAC
        {
            get
            {
                return this.textBox_mac.Text;
            }
            set
            {
                MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                    this.textBox_mac.Text = value;
                }));
            }
        }

        /// <summary>
        /// Holds the raw text; CheckPassword applies the character rule to the same text box.
        /// </summary>
        public string Password
        {
            get
            {
                return this.textBox_pswd.Text;
            }
            set
            {
                MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                    this.textBox_pswd.Text = value;
                }));
            }
        }

        public string SubMask
        {
            get
            {
                return this.ipCtrl_ipv4_submask.IPv4;
            }
            set
            {
                MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate {
                    this.ipCtrl_ipv4_submask.IPv4 = value;
                }));
            }
        }
    }
}
