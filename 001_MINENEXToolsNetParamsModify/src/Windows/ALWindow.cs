/*
 * A WinForms sub-window that finds network devices through the native NetClient library, lists
 * them with check boxes, and runs two batch jobs on the checked rows: activating devices with a
 * password and rewriting their IPv4 settings. A broadcast search runs on a DeviceThread, and a
 * search by typed addresses runs on a worker thread. Both native callbacks build Device objects
 * and pass them to AddDevice, which drops duplicates, adds rows to the list view and raises a
 * lock-guarded counter that caps how many broadcast results are taken. Activation and modification
 * also run on worker threads, check _isStopActivate or _isStopModify before each device, and route
 * every UI change through MyInvoker.InvokeHandler. Strings for native calls are copied into fixed
 * char arrays inside structs, marshalled into zeroed unmanaged memory, and freed after the call on
 * both the success and failure paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TordeRix;
using TordeRix.Delegate;
using MINENEX.LIB.NetLibrary;
using MINENEX.Tools.NetParamsModify.Components;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Window;
using MINENEX.Window.Control;
using MINENEX.Window.Components;

namespace MINENEX.Tools.NetParamsModify.Windows
{
    /// <summary>
    /// Relies on SubBaseWindow for the main-window reference, the device store (_devices,
    /// FindDevice, base.AddDevice) and _device_lock, and exposes itself to the rest of the program
    /// through IWindows.IALWindow.
    /// </summary>
    public class ALWindow : SubBaseWindow, IWindows.IALWindow
    {
        /// <summary>
        /// Built for the ALWindow type; the constructor and the two password TextChanged handlers
        /// read their message texts from it.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// Message texts are loaded once in the constructor. Fields ending in Format are composite
        /// format strings that string.Format fills with an IP, a MAC or both; fields ending in Text
        /// are shown unchanged.
        /// </summary>
        private String activateCancelledText;
        private String activateUnsupportedFormat;
        private String alreadyActivatedFormat;
        private String activateFailedFormat;
        private String activateSucceededFormat;
        private String modifyStoppedBeforeStartText;
        private String ipInUseFormat;
        private String modifyStoppedText;
        private String panelWithoutDeviceText;
        private String modifyUnsupportedFormat;
        private String notActivatedSkippedFormat;
        private String modifyFailedFormat;
        private String modifySucceededFormat;
        private String modifyDoneSearchAgainText;
        private String promptCaption;
        private String unicastSearchStartFormat;
        private String rangeSearchStartFormat;
        private String unicastSearchEndFormat;
        private String rangeSearchEndFormat;
        private String unknownProtocolFormat;
        private String activateFirstFormat;
        private String passwordEmptyText;
        private String passwordBadCharText;
        private String passwordTooShortText;
        private String passwordMismatchText;
        private String noDeviceCheckedText;
        private String panelPasswordInvalidText;
        private String panelAddressZeroText;
        private String gatewayOtherSubnetText;
        /// <summary>
        /// The strings are loaded first, then the designer controls are created, then
        /// InitializeMembers creates the search thread, callback delegates and timer, and
        /// InitializeOtherComponent wires the events. The Load handler depends on the callbacks and
        /// the timer that InitializeMembers creates.
        /// </summary>
        public ALWindow()
        {
            rm = new ResourceManager(typeof(ALWindow));
            activateCancelledText = rm.GetString("String1");
            activateUnsupportedFormat = rm.GetString("String2");
            alreadyActivatedFormat = rm.GetString("String3");
            activateFailedFormat = rm.GetString("String4");
            activateSucceededFormat = rm.GetString("String5");
            modifyStoppedBeforeStartText = rm.GetString("String6");
            ipInUseFormat = rm.GetString("String7");
            modifyStoppedText = rm.GetString("String8");
            panelWithoutDeviceText = rm.GetString("String9");
            modifyUnsupportedFormat = rm.GetString("String10");
            notActivatedSkippedFormat = rm.GetString("String11");
            modifyFailedFormat = rm.GetString("String12");
            modifySucceededFormat = rm.GetString("String13");
            modifyDoneSearchAgainText = rm.GetString("String14");
            promptCaption = rm.GetString("String15");
            unicastSearchStartFormat = rm.GetString("String16");
            rangeSearchStartFormat = rm.GetString("String17");
            unicastSearchEndFormat = rm.GetString("String18");
            rangeSearchEndFormat = rm.GetString("String19");
            unknownProtocolFormat = rm.GetString("String20");
            activateFirstFormat = rm.GetString("String21");
            passwordEmptyText = rm.GetString("String22");
            passwordBadCharText = rm.GetString("String23");
            passwordTooShortText = rm.GetString("String24");
            passwordMismatchText = rm.GetString("String25");
            noDeviceCheckedText = rm.GetString("String26");
            panelPasswordInvalidText = rm.GetString("String27");
            panelAddressZeroText = rm.GetString("String28");
            gatewayOtherSubnetText = rm.GetString("String29");

            InitializeComponent();
            InitializeMembers();
            InitializeOtherComponent();
        }

        /// <summary>
        /// The four credential properties read their text boxes directly. The JH pair feeds
        /// ActivateDevice, and the NM pair feeds ModifyDevice and the default password of new
        /// panels.
        /// </summary>
        public string JH_UserName
        {
            get { return this.textBox_jh_user.Text; }
        }

        public string JH_Password
        {
            get { return this.textBox_jh_pswd1.Text; }
        }

        public string NM_UserName
        {
            get { return this.textBox_nm_username.Text; }
        }

        public string NM_Password
        {
            get { return this.textBox_nm_pswd.Text; }
        }

        /// <summary>
        /// m_nSearchedDevicesCount is raised by AddDevice from the search callbacks and reset by
        /// ClearDevice, so every read and write of it goes through this lock.
        /// </summary>
        private object m_deviceCountLockObj = new object();
        private void IncreaseDeviceCount()
        {
            lock (m_deviceCountLockObj)
            {
                ++m_nSearchedDevicesCount;
            }
        }
        private void ResetDeviceCount()
        {
            lock (m_deviceCountLockObj)
            {
                m_nSearchedDevicesCount = 0;
            }
        }
        /// <summary>
        /// Returns a snapshot taken under the lock; event_search_device compares it against
        /// _ip_max_cnt before it accepts a result.
        /// </summary>
        private int DeviceCount()
        {
            int count = 0;
            lock (m_deviceCountLockObj)
            {
                count = m_nSearchedDevicesCount;
            }
            return count;
        }
        /// <summary>
        /// Runs "arp -d *" in a hidden cmd.exe, sending the command through redirected standard
        /// input. The method waits at most 5000 ms for the shell to exit before closing the process
        /// handle. Both search paths call it before they start.
        /// </summary>
        private void ClearArp()
        {
            string cmd = "arp -d *";
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "cmd.exe";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.Start();

            // Appending "&exit" makes the shell quit after the arp command, so WaitForExit
            // normally returns before the 5000 ms timeout.
            process.StandardInput.WriteLine(cmd + "&exit");
            process.StandardInput.AutoFlush = true;

            process.WaitForExit(5000);
            process.Close();
        }
        /// <summary>
        /// Runs on _search_thread, and its obj argument is ignored. Any earlier native search
        /// handle is closed first. The selected local IPv4 is passed to the native call only when
        /// SelectedIpType is 0 and the address is not empty; otherwise IntPtr.Zero is passed.
        /// </summary>
        private void DoSearchDevices(object obj)
        {
            ClearArp();
            CloseSearchDeviceHandle();
            IntPtr szIpv4 = IntPtr.Zero;
            if (0 == _mainWindow.SelectedIpType && !string.IsNullOrEmpty(_mainWindow.SelectedIPv4))
            {
                szIpv4 = Marshal.StringToHGlobalAnsi(_mainWindow.SelectedIPv4);
            }
            // The returned handle is kept so that CloseSearchDeviceHandle can stop this search.
            // The callback comes from a field, which keeps the delegate reachable for as long as
            // native code may call it.
            m_nSearchDeviceHandle = NetClient.Net_StartSearchDevices(_search_device_callback, IntPtr.Zero, szIpv4);
            // The ANSI copy of the local address is only needed for the start call, so it is
            // zeroed and freed as soon as the call returns.
            if (szIpv4 != IntPtr.Zero)
            {
                Marshal.ZeroFreeGlobalAllocAnsi(szIpv4);
            }
        }

        /// <summary>
        /// A handle of 0 means no search is running. Resetting it to 0 makes repeated calls do
        /// nothing.
        /// </summary>
        private void CloseSearchDeviceHandle()
        {
            if (0 != m_nSearchDeviceHandle)
            {
                NetClient.Net_StopSearchDevices(m_nSearchDeviceHandle);
                m_nSearchDeviceHandle = 0;
            }
        }

        /// <summary>
        /// Takes the same _device_lock as InitSelectedDevices, so the list cannot be cleared while
        /// the checked rows are being collected.
        /// </summary>
        private void ClearDeviceFromListView()
        {
            lock (_device_lock)
            {
                this.deviceListView.Items.Clear();
            }
        }

        /// <summary>
        /// Rebuilds _selectedDevices from the checked rows. A checked row whose Tag is not a Device
        /// is unchecked and skipped. The start handler calls this on the UI thread before the
        /// worker begins, so the worker iterates a list that no longer depends on the list view.
        /// </summary>
        private void InitSelectedDevices()
        {
            lock (_device_lock)
            {
                _selectedDevices.Clear();
                for (int index = 0;
                    index < this.deviceListView.Items.Count;
                    ++index)
                {
                    ListViewItem item = this.deviceListView.Items[index];
                    if (!item.Checked)
                    {
                        continue;
                    }
                    Device device = item.Tag as Device;
                    if (null == device)
                    {
                        item.Checked = false;
                        continue;
                    }
                    _selectedDevices.Add(device);
                }
            }
        }
        /// <summary>
        /// When the network-parameters tab is selected, each uncheck raises ItemChecked, and that
        /// handler removes the matching panel.
        /// </summary>
        private void SetAllDeviceUnSelected()
        {
            foreach (ListViewItem item in this.deviceListView.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Fills STU_DEVICE_ACTIVATE_INFO with the encryption type, the device's current IPv4, its
        /// MAC and the JH password. It marshals the struct into a zeroed unmanaged block and calls
        /// Net_ActivateDevice with a 3000 ms timeout and the optional local address. Both unmanaged
        /// blocks are freed on either outcome. Only on success is device._Activated set, and that
        /// flag later makes the device count as already activated and lets ModifyDeviceFunc accept
        /// it.
        /// </summary>
        public bool ActivateDevice(Device device)
        {
            STU_DEVICE_ACTIVATE_INFO stuInfo = new STU_DEVICE_ACTIVATE_INFO();
            stuInfo.dwSize = (UInt32)Marshal.SizeOf(typeof(STU_DEVICE_ACTIVATE_INFO));
            stuInfo.szEncType = new char[32];
            Array.Clear(stuInfo.szEncType, 0, 32);
            // Array.Copy widens each byte to a char, and the count is the string's length, so
            // unused slots stay '\0' and end the string. A string longer than the array makes
            // Array.Copy throw.
            Array.Copy(Encoding.Default.GetBytes("AES-128"),
                stuInfo.szEncType, "AES-128".Length);

            stuInfo.szDeviceIpv4 = new char[16];
            Array.Clear(stuInfo.szDeviceIpv4, 0, 16);
            Array.Copy(Encoding.Default.GetBytes(device._Ipv4),
                stuInfo.szDeviceIpv4, device._Ipv4.Length);

            stuInfo.szMac = new char[40];
            Array.Clear(stuInfo.szMac, 0, 40);
            Array.Copy(Encoding.Default.GetBytes(device._MAC),
                stuInfo.szMac, device._MAC.Length);

            // The start handler has already checked this value: it is at least 8 characters, has
            // none of the rejected characters, and matches the confirmation box.
            string pwd = JH_Password;
            stuInfo.szPassword = new char[64];
            Array.Clear(stuInfo.szPassword, 0, 64);
            Array.Copy(Encoding.Default.GetBytes(pwd),
                stuInfo.szPassword, pwd.Length);

            stuInfo.reserved = new byte[256];
            Array.Clear(stuInfo.reserved, 0, 256);

            // This is the same size as dwSize; it sets how large the unmanaged block is.
            int stuLength = Marshal.SizeOf(typeof(STU_DEVICE_ACTIVATE_INFO));
            IntPtr pStuInfo = Marshal.AllocHGlobal(stuLength);
            // Mono 只封送字符数组第一个 '\0' 之前的字符，其余字节不写：先把整块清零
            Marshal.Copy(new byte[stuLength], 0, pStuInfo, stuLength);
            Marshal.StructureToPtr(stuInfo, pStuInfo, true);
            IntPtr szIpv4 = IntPtr.Zero;
            // The same rule as the broadcast search: bind to a local address only when
            // SelectedIpType is 0 and an address is selected.
            if (0 == _mainWindow.SelectedIpType && !string.IsNullOrEmpty(_mainWindow.SelectedIPv4))
            {
                szIpv4 = Marshal.StringToHGlobalAnsi(_mainWindow.SelectedIPv4);
            }
            // On failure the device keeps its previous _Activated value.
            if (!NetClient.Net_ActivateDevice(pStuInfo, szIpv4, 3000))
            {
                if (szIpv4 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocAnsi(szIpv4);
                }
                Marshal.FreeHGlobal(pStuInfo);
                return false;
            }
            if (szIpv4 != IntPtr.Zero)
            {
                Marshal.ZeroFreeGlobalAllocAnsi(szIpv4);
            }
            Marshal.FreeHGlobal(pStuInfo);
            device._Activated = true;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private IContainer components;
        private Panel panel_fill;
        private ToolTip toolTip_info;
        private Panel panel_right;
        private TabControl tabControl_params;
        private TabPage tabPage_net_params;
        private TabPage tabPage_device_activate;
        private StyleButton styleButton_jh_cancel;
        private StyleButton styleButton_jh_start;
        private GroupBox groupBox_jh_param;
        private CheckBox checkBox_jh_pswd1;
        private CheckBox checkBox_jh_pswd2;
        private TextBox textBox_jh_user;
        private Label label7;
        private TextBox textBox_jh_pswd2;
        private Label label3;
        private TextBox textBox_jh_pswd1;
        private Label label6;
        private StatusStrip statusStrip;
        private ListBox listBox_info;
        private DeviceListView deviceListView;
        private Splitter splitter1;
        private StyleButton styleButton_nm_stop_modify;
        private StyleButton styleButton_nm_start_modify;
        private ToolStripDropDownButton toolStripDropDownButton_option;
        private ToolStripMenuItem toolStripMenuItem_clear_info;
        private ToolStripMenuItem toolStripMenuItem_clear_list;
        private ToolStripMenuItem toolStripMenuItem_refresh_list;
        private ToolStripStatusLabel toolStripStatusLabel_sp;
        private ToolStripStatusLabel label_info;
        private ToolStripMenuItem toolStripMenuItem_search_count;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private GroupBox groupBox_nm_userparam;
        private Label label16;
        private CheckBox checkBox_nm_pswd;
        private Label label15;
        private TextBox textBox_nm_pswd;
        private TextBox textBox_nm_username;
        private StyleButton styleButton_nm_clear_uc;
        private FlowLayoutPanel ip_params_container;
        private Panel panel_right_top;
        private StyleButton styleButton_nm_same_pswd;
        /// <summary>
        /// Sets the layout, texts and tooltips from the ALWindow resources. Only the TextChanged
        /// handlers of the two activation password boxes are attached here; every other handler is
        /// attached in InitializeOtherComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALWindow));
            this.panel_fill = new System.Windows.Forms.Panel();
            this.deviceListView = new MINENEX.Tools.NetParamsModify.Components.DeviceListView(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.listBox_info = new System.Windows.Forms.ListBox();
            this.panel_right = new System.Windows.Forms.Panel();
            this.tabControl_params = new System.Windows.Forms.TabControl();
            this.tabPage_device_activate = new System.Windows.Forms.TabPage();
            this.styleButton_jh_cancel = new MINENEX.Window.Components.StyleButton(this.components);
            this.styleButton_jh_start = new MINENEX.Window.Components.StyleButton(this.components);
            this.groupBox_jh_param = new System.Windows.Forms.GroupBox();
            this.checkBox_jh_pswd1 = new System.Windows.Forms.CheckBox();
            this.checkBox_jh_pswd2 = new System.Windows.Forms.CheckBox();
            this.textBox_jh_user = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_jh_pswd2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_jh_pswd1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage_net_params = new System.Windows.Forms.TabPage();
            this.ip_params_container = new System.Windows.Forms.FlowLayoutPanel();
            this.panel_right_top = new System.Windows.Forms.Panel();
            this.styleButton_nm_clear_uc = new MINENEX.Window.Components.StyleButton(this.components);
            this.styleButton_nm_stop_modify = new MINENEX.Window.Components.StyleButton(this.components);
            this.styleButton_nm_start_modify = new MINENEX.Window.Components.StyleButton(this.components);
            this.groupBox_nm_userparam = new System.Windows.Forms.GroupBox();
            this.styleButton_nm_same_pswd = new MINENEX.Window.Components.StyleButton(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.checkBox_nm_pswd = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBox_nm_pswd = new System.Windows.Forms.TextBox();
            this.textBox_nm_username = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripDropDownButton_option = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem_search_count = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_clear_info = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_clear_list = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_refresh_list = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel_sp = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip_info = new System.Windows.Forms.ToolTip(this.components);
            this.panel_fill.SuspendLayout();
            this.panel_right.SuspendLayout();
            this.tabControl_params.SuspendLayout();
            this.tabPage_device_activate.SuspendLayout();
            this.groupBox_jh_param.SuspendLayout();
            this.tabPage_net_params.SuspendLayout();
            this.panel_right_top.SuspendLayout();
            this.groupBox_nm_userparam.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_fill
            // 
            resources.ApplyResources(this.panel_fill, "panel_fill");
            this.panel_fill.Controls.Add(this.deviceListView);
            this.panel_fill.Controls.Add(this.splitter1);
            this.panel_fill.Controls.Add(this.listBox_info);
            this.panel_fill.Controls.Add(this.panel_right);
            this.panel_fill.Controls.Add(this.statusStrip);
            this.panel_fill.Name = "panel_fill";
            this.toolTip_info.SetToolTip(this.panel_fill, resources.GetString("panel_fill.ToolTip"));
            // 
            // deviceListView
            // 
            this.deviceListView._SubWindow = null;
            resources.ApplyResources(this.deviceListView, "deviceListView");
            this.deviceListView.BackColor = System.Drawing.Color.White;
            this.deviceListView.CheckBoxes = true;
            this.deviceListView.FullRowSelect = true;
            this.deviceListView.GridLines = true;
            this.deviceListView.Name = "deviceListView";
            this.deviceListView.OwnerDraw = true;
            this.deviceListView.ProgressFailColor = System.Drawing.Color.Red;
            this.deviceListView.ProgressSuccessColor = System.Drawing.Color.LimeGreen;
            this.deviceListView.ProgressTextColor = System.Drawing.Color.Black;
            this.deviceListView.ShowItemToolTips = true;
            this.toolTip_info.SetToolTip(this.deviceListView, resources.GetString("deviceListView.ToolTip"));
            this.deviceListView.UseCompatibleStateImageBehavior = false;
            this.deviceListView.View = System.Windows.Forms.View.Details;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip_info.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
            // 
            // listBox_info
            // 
            resources.ApplyResources(this.listBox_info, "listBox_info");
            this.listBox_info.FormattingEnabled = true;
            this.listBox_info.Name = "listBox_info";
            this.toolTip_info.SetToolTip(this.listBox_info, resources.GetString("listBox_info.ToolTip"));
            // 
            // panel_right
            // 
            resources.ApplyResources(this.panel_right, "panel_right");
            this.panel_right.Controls.Add(this.tabControl_params);
            this.panel_right.Name = "panel_right";
            this.toolTip_info.SetToolTip(this.panel_right, resources.GetString("panel_right.ToolTip"));
            // 
            // tabControl_params
            // 
            resources.ApplyResources(this.tabControl_params, "tabControl_params");
            this.tabControl_params.Controls.Add(this.tabPage_device_activate);
            this.tabControl_params.Controls.Add(this.tabPage_net_params);
            this.tabControl_params.Name = "tabControl_params";
            this.tabControl_params.SelectedIndex = 0;
            this.toolTip_info.SetToolTip(this.tabControl_params, resources.GetString("tabControl_params.ToolTip"));
            // 
            // tabPage_device_activate
            // 
            resources.ApplyResources(this.tabPage_device_activate, "tabPage_device_activate");
            this.tabPage_device_activate.Controls.Add(this.styleButton_jh_cancel);
            this.tabPage_device_activate.Controls.Add(this.styleButton_jh_start);
            this.tabPage_device_activate.Controls.Add(this.groupBox_jh_param);
            this.tabPage_device_activate.Name = "tabPage_device_activate";
            this.toolTip_info.SetToolTip(this.tabPage_device_activate, resources.GetString("tabPage_device_activate.ToolTip"));
            this.tabPage_device_activate.UseVisualStyleBackColor = true;
            // 
            // styleButton_jh_cancel
            // 
            resources.ApplyResources(this.styleButton_jh_cancel, "styleButton_jh_cancel");
            this.styleButton_jh_cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.styleButton_jh_cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_jh_cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_jh_cancel.ForeColor = System.Drawing.Color.White;
            this.styleButton_jh_cancel.Name = "styleButton_jh_cancel";
            this.toolTip_info.SetToolTip(this.styleButton_jh_cancel, resources.GetString("styleButton_jh_cancel.ToolTip"));
            this.styleButton_jh_cancel.UseVisualStyleBackColor = false;
            // 
            // styleButton_jh_start
            // 
            resources.ApplyResources(this.styleButton_jh_start, "styleButton_jh_start");
            this.styleButton_jh_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.styleButton_jh_start.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_jh_start.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_jh_start.ForeColor = System.Drawing.Color.White;
            this.styleButton_jh_start.Name = "styleButton_jh_start";
            this.toolTip_info.SetToolTip(this.styleButton_jh_start, resources.GetString("styleButton_jh_start.ToolTip"));
            this.styleButton_jh_start.UseVisualStyleBackColor = false;
            // 
            // groupBox_jh_param
            // 
            resources.ApplyResources(this.groupBox_jh_param, "groupBox_jh_param");
            this.groupBox_jh_param.Controls.Add(this.checkBox_jh_pswd1);
            this.groupBox_jh_param.Controls.Add(this.checkBox_jh_pswd2);
            this.groupBox_jh_param.Controls.Add(this.textBox_jh_user);
            this.groupBox_jh_param.Controls.Add(this.label7);
            this.groupBox_jh_param.Controls.Add(this.textBox_jh_pswd2);
            this.groupBox_jh_param.Controls.Add(this.label3);
            this.groupBox_jh_param.Controls.Add(this.textBox_jh_pswd1);
            this.groupBox_jh_param.Controls.Add(this.label6);
            this.groupBox_jh_param.Name = "groupBox_jh_param";
            this.groupBox_jh_param.TabStop = false;
            this.toolTip_info.SetToolTip(this.groupBox_jh_param, resources.GetString("groupBox_jh_param.ToolTip"));
            // 
            // checkBox_jh_pswd1
            // 
            resources.ApplyResources(this.checkBox_jh_pswd1, "checkBox_jh_pswd1");
            this.checkBox_jh_pswd1.Name = "checkBox_jh_pswd1";
            this.toolTip_info.SetToolTip(this.checkBox_jh_pswd1, resources.GetString("checkBox_jh_pswd1.ToolTip"));
            this.checkBox_jh_pswd1.UseVisualStyleBackColor = true;
            // 
            // checkBox_jh_pswd2
            // 
            resources.ApplyResources(this.checkBox_jh_pswd2, "checkBox_jh_pswd2");
            this.checkBox_jh_pswd2.Name = "checkBox_jh_pswd2";
            this.toolTip_info.SetToolTip(this.checkBox_jh_pswd2, resources.GetString("checkBox_jh_pswd2.ToolTip"));
            this.checkBox_jh_pswd2.UseVisualStyleBackColor = true;
            // 
            // textBox_jh_user
            // 
            resources.ApplyResources(this.textBox_jh_user, "textBox_jh_user");
            this.textBox_jh_user.Name = "textBox_jh_user";
            this.textBox_jh_user.ReadOnly = true;
            this.toolTip_info.SetToolTip(this.textBox_jh_user, resources.GetString("textBox_jh_user.ToolTip"));
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip_info.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // textBox_jh_pswd2
            // 
            resources.ApplyResources(this.textBox_jh_pswd2, "textBox_jh_pswd2");
            this.textBox_jh_pswd2.Name = "textBox_jh_pswd2";
            this.toolTip_info.SetToolTip(this.textBox_jh_pswd2, resources.GetString("textBox_jh_pswd2.ToolTip"));
            this.textBox_jh_pswd2.TextChanged += new System.EventHandler(this.textBox_jh_pswd2_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip_info.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // textBox_jh_pswd1
            // 
            resources.ApplyResources(this.textBox_jh_pswd1, "textBox_jh_pswd1");
            this.textBox_jh_pswd1.Name = "textBox_jh_pswd1";
            this.toolTip_info.SetToolTip(this.textBox_jh_pswd1, resources.GetString("textBox_jh_pswd1.ToolTip"));
            this.textBox_jh_pswd1.TextChanged += new System.EventHandler(this.textBox_jh_pswd1_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip_info.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // tabPage_net_params
            // 
            resources.ApplyResources(this.tabPage_net_params, "tabPage_net_params");
            this.tabPage_net_params.Controls.Add(this.ip_params_container);
            this.tabPage_net_params.Controls.Add(this.panel_right_top);
            this.tabPage_net_params.Controls.Add(this.groupBox_nm_userparam);
            this.tabPage_net_params.Name = "tabPage_net_params";
            this.toolTip_info.SetToolTip(this.tabPage_net_params, resources.GetString("tabPage_net_params.ToolTip"));
            this.tabPage_net_params.UseVisualStyleBackColor = true;
            // 
            // ip_params_container
            // 
            resources.ApplyResources(this.ip_params_container, "ip_params_container");
            this.ip_params_container.Name = "ip_params_container";
            this.toolTip_info.SetToolTip(this.ip_params_container, resources.GetString("ip_params_container.ToolTip"));
            // 
            // panel_right_top
            // 
            resources.ApplyResources(this.panel_right_top, "panel_right_top");
            this.panel_right_top.Controls.Add(this.styleButton_nm_clear_uc);
            this.panel_right_top.Controls.Add(this.styleButton_nm_stop_modify);
            this.panel_right_top.Controls.Add(this.styleButton_nm_start_modify);
            this.panel_right_top.Name = "panel_right_top";
            this.toolTip_info.SetToolTip(this.panel_right_top, resources.GetString("panel_right_top.ToolTip"));
            // 
            // styleButton_nm_clear_uc
            // 
            resources.ApplyResources(this.styleButton_nm_clear_uc, "styleButton_nm_clear_uc");
            this.styleButton_nm_clear_uc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.styleButton_nm_clear_uc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_clear_uc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_clear_uc.ForeColor = System.Drawing.Color.White;
            this.styleButton_nm_clear_uc.Name = "styleButton_nm_clear_uc";
            this.toolTip_info.SetToolTip(this.styleButton_nm_clear_uc, resources.GetString("styleButton_nm_clear_uc.ToolTip"));
            this.styleButton_nm_clear_uc.UseVisualStyleBackColor = false;
            // 
            // styleButton_nm_stop_modify
            // 
            resources.ApplyResources(this.styleButton_nm_stop_modify, "styleButton_nm_stop_modify");
            this.styleButton_nm_stop_modify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.styleButton_nm_stop_modify.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_stop_modify.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_stop_modify.ForeColor = System.Drawing.Color.White;
            this.styleButton_nm_stop_modify.Name = "styleButton_nm_stop_modify";
            this.toolTip_info.SetToolTip(this.styleButton_nm_stop_modify, resources.GetString("styleButton_nm_stop_modify.ToolTip"));
            this.styleButton_nm_stop_modify.UseVisualStyleBackColor = false;
            // 
            // styleButton_nm_start_modify
            // 
            resources.ApplyResources(this.styleButton_nm_start_modify, "styleButton_nm_start_modify");
            this.styleButton_nm_start_modify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.styleButton_nm_start_modify.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_start_modify.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_start_modify.ForeColor = System.Drawing.Color.White;
            this.styleButton_nm_start_modify.Name = "styleButton_nm_start_modify";
            this.toolTip_info.SetToolTip(this.styleButton_nm_start_modify, resources.GetString("styleButton_nm_start_modify.ToolTip"));
            this.styleButton_nm_start_modify.UseVisualStyleBackColor = false;
            // 
            // groupBox_nm_userparam
            // 
            resources.ApplyResources(this.groupBox_nm_userparam, "groupBox_nm_userparam");
            this.groupBox_nm_userparam.Controls.Add(this.styleButton_nm_same_pswd);
            this.groupBox_nm_userparam.Controls.Add(this.label16);
            this.groupBox_nm_userparam.Controls.Add(this.checkBox_nm_pswd);
            this.groupBox_nm_userparam.Controls.Add(this.label15);
            this.groupBox_nm_userparam.Controls.Add(this.textBox_nm_pswd);
            this.groupBox_nm_userparam.Controls.Add(this.textBox_nm_username);
            this.groupBox_nm_userparam.Name = "groupBox_nm_userparam";
            this.groupBox_nm_userparam.TabStop = false;
            this.toolTip_info.SetToolTip(this.groupBox_nm_userparam, resources.GetString("groupBox_nm_userparam.ToolTip"));
            // 
            // styleButton_nm_same_pswd
            // 
            resources.ApplyResources(this.styleButton_nm_same_pswd, "styleButton_nm_same_pswd");
            this.styleButton_nm_same_pswd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154)))));
            this.styleButton_nm_same_pswd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_same_pswd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkOrange;
            this.styleButton_nm_same_pswd.ForeColor = System.Drawing.Color.White;
            this.styleButton_nm_same_pswd.Name = "styleButton_nm_same_pswd";
            this.toolTip_info.SetToolTip(this.styleButton_nm_same_pswd, resources.GetString("styleButton_nm_same_pswd.ToolTip"));
            this.styleButton_nm_same_pswd.UseVisualStyleBackColor = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.toolTip_info.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
            // 
            // checkBox_nm_pswd
            // 
            resources.ApplyResources(this.checkBox_nm_pswd, "checkBox_nm_pswd");
            this.checkBox_nm_pswd.Name = "checkBox_nm_pswd";
            this.toolTip_info.SetToolTip(this.checkBox_nm_pswd, resources.GetString("checkBox_nm_pswd.ToolTip"));
            this.checkBox_nm_pswd.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip_info.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // textBox_nm_pswd
            // 
            resources.ApplyResources(this.textBox_nm_pswd, "textBox_nm_pswd");
            this.textBox_nm_pswd.Name = "textBox_nm_pswd";
            this.toolTip_info.SetToolTip(this.textBox_nm_pswd, resources.GetString("textBox_nm_pswd.ToolTip"));
            // 
            // textBox_nm_username
            // 
            resources.ApplyResources(this.textBox_nm_username, "textBox_nm_username");
            this.textBox_nm_username.Name = "textBox_nm_username";
            this.textBox_nm_username.ReadOnly = true;
            this.toolTip_info.SetToolTip(this.textBox_nm_username, resources.GetString("textBox_nm_username.ToolTip"));
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackgroundImage = global::MINENEX.Tools.NetParamsModify.ResImages.bk_clr_1;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton_option,
            this.toolStripStatusLabel_sp,
            this.label_info});
            this.statusStrip.Name = "statusStrip";
            this.toolTip_info.SetToolTip(this.statusStrip, resources.GetString("statusStrip.ToolTip"));
            // 
            // toolStripDropDownButton_option
            // 
            resources.ApplyResources(this.toolStripDropDownButton_option, "toolStripDropDownButton_option");
            this.toolStripDropDownButton_option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_search_count,
            this.toolStripSeparator1,
            this.toolStripMenuItem_clear_info,
            this.toolStripMenuItem_clear_list,
            this.toolStripSeparator2,
            this.toolStripMenuItem_refresh_list});
            this.toolStripDropDownButton_option.ForeColor = System.Drawing.Color.White;
            this.toolStripDropDownButton_option.Image = global::MINENEX.Tools.NetParamsModify.ResImages.camera_white_24_24;
            this.toolStripDropDownButton_option.Name = "toolStripDropDownButton_option";
            // 
            // toolStripMenuItem_search_count
            // 
            resources.ApplyResources(this.toolStripMenuItem_search_count, "toolStripMenuItem_search_count");
            this.toolStripMenuItem_search_count.Name = "toolStripMenuItem_search_count";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripMenuItem_clear_info
            // 
            resources.ApplyResources(this.toolStripMenuItem_clear_info, "toolStripMenuItem_clear_info");
            this.toolStripMenuItem_clear_info.Name = "toolStripMenuItem_clear_info";
            // 
            // toolStripMenuItem_clear_list
            // 
            resources.ApplyResources(this.toolStripMenuItem_clear_list, "toolStripMenuItem_clear_list");
            this.toolStripMenuItem_clear_list.Name = "toolStripMenuItem_clear_list";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem_refresh_list
            // 
            resources.ApplyResources(this.toolStripMenuItem_refresh_list, "toolStripMenuItem_refresh_list");
            this.toolStripMenuItem_refresh_list.Name = "toolStripMenuItem_refresh_list";
            // 
            // toolStripStatusLabel_sp
            // 
            resources.ApplyResources(this.toolStripStatusLabel_sp, "toolStripStatusLabel_sp");
            this.toolStripStatusLabel_sp.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel_sp.Name = "toolStripStatusLabel_sp";
            // 
            // label_info
            // 
            resources.ApplyResources(this.label_info, "label_info");
            this.label_info.ForeColor = System.Drawing.Color.White;
            this.label_info.Name = "label_info";
            // 
            // toolTip_info
            // 
            this.toolTip_info.AutomaticDelay = 200;
            this.toolTip_info.AutoPopDelay = 5000;
            this.toolTip_info.InitialDelay = 200;
            this.toolTip_info.ReshowDelay = 40;
            // 
            // ALWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_fill);
            this.Name = "ALWindow";
            this.toolTip_info.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel_fill.ResumeLayout(false);
            this.panel_fill.PerformLayout();
            this.panel_right.ResumeLayout(false);
            this.tabControl_params.ResumeLayout(false);
            this.tabPage_device_activate.ResumeLayout(false);
            this.groupBox_jh_param.ResumeLayout(false);
            this.groupBox_jh_param.PerformLayout();
            this.tabPage_net_params.ResumeLayout(false);
            this.panel_right_top.ResumeLayout(false);
            this.groupBox_nm_userparam.ResumeLayout(false);
            this.groupBox_nm_userparam.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region MyMembers

        /// <summary>
        /// A snapshot of the checked devices, built by InitSelectedDevices and read only by
        /// ActivateDevicesFunc.
        /// </summary>
        private List<Device> _selectedDevices = new List<Device>();
        /// <summary>
        /// Both flags true means no job is running. A worker sets its own flag to false when it
        /// starts, and the cancel or stop button sets it back to true. The timer and the tab
        /// handler act only when both flags are true.
        /// </summary>
        private bool _isStopActivate = true, _isStopModify = true;

        /// <summary>
        /// Runs DoSearchDevices. StartSearchDevices and StopSearchDevices replace its handler on
        /// every cycle.
        /// </summary>
        private DeviceThread _search_thread;

        /// <summary>
        /// The cap on broadcast results. It is set to 100 in InitializeOtherComponent and replaced
        /// by _mainWindow.MaxIPs on every StartSearchDevices, so 200 is overwritten before any
        /// search runs.
        /// </summary>
        private int _ip_max_cnt = 200;

        /// <summary>
        /// The callback delegates are stored in fields rather than passed as temporaries, so they
        /// stay reachable while native code holds pointers to them.
        /// </summary>
        private fDisConnectCallBack _disconnect_callback;
        /// <summary>
        /// The native handle of the running broadcast search, or 0 when there is none.
        /// </summary>
        private uint m_nSearchDeviceHandle;
        private int m_nSearchedDevicesCount;
        private fSearchDevicesCallBack _search_device_callback;
        private fSearchDevicesCallBack _search_device_by_ips_callback;
        private EM_IP_SEARCH_TYPE _ip_type;
        private string _search_ipv4 = "";

        /// <summary>
        /// Sets the window type and gives the list view its back-reference. It creates the search
        /// thread, the three native callback delegates and the refresh timer.
        /// </summary>
        private void InitializeMembers()
        {
            _wndType = IWindows.EM_WINDOW_TYPE.ALWindow;
            deviceListView._SubWindow = this;
            _search_thread = new DeviceThread();
            _disconnect_callback = event_net_disconnect;
            _search_device_callback = event_search_device;
            _search_device_by_ips_callback = event_search_device_by_ips;

            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 900000;// 15分钟
            // Every tick restarts the search, but only when no activation or modification is
            // running.
            _timer.Tick += _timer_Tick;
        }

        /// <summary>
        /// Starts in the idle state: both start buttons are enabled and the cancel and stop buttons
        /// are disabled, which matches both flags being true.
        /// </summary>
        private void InitializeOtherComponent()
        {
            DoubleBuffered = true;
            label_info.Text = "";
            _ip_max_cnt = 100;
            styleButton_jh_start.Enabled = true;
            styleButton_jh_cancel.Enabled = false;
            styleButton_nm_start_modify.Enabled = true;
            styleButton_nm_stop_modify.Enabled = false;

            Load += event_this_load;
            FormClosed += event_this_closed;
            styleButton_jh_start.Click += styleButton_jh_start_Click;
            styleButton_jh_cancel.Click += styleButton_jh_cancel_Click;
            styleButton_nm_start_modify.Click += styleButton_nm_start_modify_Click;
            styleButton_nm_stop_modify.Click += styleButton_nm_stop_modify_Click;
            styleButton_nm_clear_uc.Click += styleButton_nm_clear_uc_Click;
            checkBox_jh_pswd1.CheckedChanged += checkBox_jh_pswd1_CheckedChanged;
            checkBox_jh_pswd2.CheckedChanged += checkBox_jh_pswd2_CheckedChanged;
            checkBox_nm_pswd.CheckedChanged += checkBox_nm_pswd_CheckedChanged;
            styleButton_nm_same_pswd.Click += event_same_nm_password;

            toolStripMenuItem_refresh_list.Click += toolStripMenuItem_refresh_list_Click;
            toolStripMenuItem_clear_list.Click += toolStripMenuItem_clear_list_Click;
            toolStripMenuItem_clear_info.Click += toolStripMenuItem_clear_info_Click;
            toolStripMenuItem_search_count.Click += toolStripMenuItem_search_count_Click;
            tabControl_params.SelectedIndexChanged += tabControl_params_SelectedIndexChanged;

            this.deviceListView._extra_mouse_left_down += listview_extra_mouse_down_event;
            // Checking or unchecking a row is what adds or removes its panel on the
            // network-parameters tab.
            this.deviceListView.ItemChecked += deviceListView_ItemChecked;
        }
        #endregion

        #region 设备结果管理
        /// <summary>
        /// Runs on a worker thread. Before each device it checks for cancellation. It skips, with a
        /// logged message, devices with an unsupported protocol type, devices already activated and
        /// devices whose activation fails. At the end it restores the idle state and restarts the
        /// search so the list shows fresh activation states.
        /// </summary>
        private void ActivateDevicesFunc()
        {
            _isStopActivate = false;
            EnableWhenActivate(true);
            string szInfo = "";
            foreach (var device in _selectedDevices)
            {
                // Cancellation takes effect only between devices; an activation already in
                // progress runs to completion or to its 3000 ms timeout.
                if(_isStopActivate)
                {
                    AddInfo(activateCancelledText);
                    EnableWhenActivate(false);
                    break;
                }

                // Only devices of this one search protocol type are activated; all others are
                // reported and skipped.
                if (NetClient.NET_SEARCH_PROTOCOL_TYPE.PT_DAHUA != device._SearchProtocolType)
                {
                    szInfo = string.Format(activateUnsupportedFormat, device._Ipv4, device._MAC);
                    AddInfo(szInfo);
                    continue;
                }

                if (device._Activated)
                {
                    szInfo = string.Format(alreadyActivatedFormat, device._Ipv4, device._MAC);
                    AddInfo(szInfo);
                    continue;
                }

                if (!ActivateDevice(device))
                {
                    szInfo = string.Format(activateFailedFormat, device._Ipv4, device._MAC);
                    AddInfo(szInfo);
                    continue;
                }

                szInfo = string.Format(activateSucceededFormat, device._Ipv4, device._MAC);
                AddInfo(szInfo);
            }
            // Also reached after a cancel: the UI is unlocked a second time, which is harmless,
            // and the search is restarted in both cases.
            _isStopActivate = true;
            EnableWhenActivate(false);
            StartSearchDevices();
        }

        /// <summary>
        /// Takes an object and casts it to bool inside the UI-thread delegate. Passing anything
        /// other than a boxed bool throws when the delegate runs.
        /// </summary>
        private void EnableWhenActivate(object activate)
        {
            MyInvoker.InvokeHandler(this,
                new MyWindowInvokeHandler(() =>
                {
                    // true means busy: the list, options, the other tab and the start button are
                    // locked, and only the cancel button is enabled. The tab control itself stays
                    // enabled, since a disabled parent would disable the cancel button too.
                    bool enable = (bool)activate;
                    this.deviceListView.Enabled = !enable;
                    this.toolStripDropDownButton_option.Enabled = !enable;
                    this.tabPage_net_params.Enabled = !enable;
                    this.styleButton_jh_start.Enabled = !enable;
                    this.styleButton_jh_cancel.Enabled = enable;
                }));
        }

        /// <summary>
        /// Finds a panel by reference equality of its Tag with the Device and returns null if none
        /// matches. Every child of the container is cast to UC_IPv4Params, so only such panels may
        /// be added to it.
        /// </summary>
        private UC_IPv4Params FindIpv4ParamsUC(Device device)
        {
            foreach(UC_IPv4Params ipv4 in ip_params_container.Controls)
            {
                if(ipv4.Tag == device)
                {
                    return ipv4;
                }
            }
            return null;
        }
        private void ClearAllIpv4ParamsPswd()
        {
            foreach (UC_IPv4Params ipv4 in ip_params_container.Controls)
            {
                ipv4.Password = "";
            }
        }

        /// <summary>
        /// Copies one password into every panel. The same-password button calls it with the NM
        /// password.
        /// </summary>
        private void SetAllIpv4ParamsSamePswd(string pswd)
        {
            foreach (UC_IPv4Params ipv4 in ip_params_container.Controls)
            {
                ipv4.Password = pswd;
            }
        }

        /// <summary>
        /// If the device already has a panel, focus moves to its first field and no second panel is
        /// made. Otherwise a panel is built on the UI thread, prefilled with the device's searched
        /// MAC, address, mask, gateway and DHCP flag plus the current NM password, and tagged with
        /// the Device.
        /// </summary>
        private void AddIpv4ParamsUC(Device device)
        {
            var uc = FindIpv4ParamsUC(device);
            if(null != uc)
            {
                uc.FocusItem(0);
                return;
            }
            MyInvoker.InvokeHandler(this,
                new MyWindowInvokeHandler(() =>
                {
                    uc = new UC_IPv4Params();
                    uc.Password = NM_Password;
                    uc.MAC = device._MAC;
                    uc.IPv4 = device._Ipv4;
                    uc.SubMask = device._IPv4SubMask;
                    uc.DefaultGateway = device._IPv4Gateway;
                    uc.DhcpEnable = device._DhcpEnable;
                    uc.Tag = device;

                    // Suspending layout around the add lets the flow panel rearrange its children
                    // once rather than on each change.
                    this.ip_params_container.SuspendLayout();
                    this.ip_params_container.Controls.Add(uc);
                    this.ip_params_container.ResumeLayout();
                    this.ip_params_container.PerformLayout();
                    uc.FocusItem(0);
                }));
            
        }

        /// <summary>
        /// Does nothing when the device has no panel. The removal itself runs on the UI thread.
        /// </summary>
        private void RemoveIpv4ParamsUC(Device device)
        {
            var uc = FindIpv4ParamsUC(device);
            if (null == uc)
            {
                return;
            }
            MyInvoker.InvokeHandler(this,
                new MyWindowInvokeHandler(() =>
                {
                    this.ip_params_container.SuspendLayout();
                    this.ip_params_container.Controls.Remove(uc);
                    this.ip_params_container.ResumeLayout();
                    this.ip_params_container.PerformLayout();
                }));

        }

        private void ClearIpv4ParamsUC()
        {
            MyInvoker.InvokeHandler(this,
                new MyWindowInvokeHandler(() =>
                {
                    this.ip_params_container.SuspendLayout();
                    this.ip_params_container.Controls.Clear();
                    this.ip_params_container.ResumeLayout();
                    this.ip_params_container.PerformLayout();
                }));
        }
        /// <summary>
        /// Mirrors EnableWhenActivate for the modify tab. It also disables the clear button, so
        /// panels cannot be removed while the worker iterates them.
        /// </summary>
        private void EnableWhenModify(object modify)
        {
            MyInvoker.InvokeHandler(this,
                new MyWindowInvokeHandler(() =>
                {
                    // As for activation: the stop button sits in the tab control, so only the other
                    // tab and the buttons that start or clear a run are locked.
                    bool enable = (bool)modify;
                    this.deviceListView.Enabled = !enable;
                    this.toolStripDropDownButton_option.Enabled = !enable;
                    this.tabPage_device_activate.Enabled = !enable;
                    this.styleButton_nm_start_modify.Enabled = !enable;
                    this.styleButton_nm_clear_uc.Enabled = !enable;
                    this.styleButton_nm_stop_modify.Enabled = enable;
                }));
        }
        /// <summary>
        /// Returns false at once when the panel's Tag is not a Device. Otherwise it builds
        /// STU_DEVICE_NETCFG_MODIFY_INFO. The device is identified by its network card name, MAC
        /// and current address; the credentials are the NM user name and the panel's own password;
        /// the new IPv4 settings come from the panel; the DTS and HTTP ports come from the search
        /// result; and IPv6 is left empty. It then calls Net_ModifyDevice with a 3000 ms timeout.
        /// </summary>
        private bool ModifyDevice(UC_IPv4Params ipv4Params)
        {
            Device device = ipv4Params.Tag as Device;
            if(null == device)
            {
                return false;
            }
            STU_DEVICE_NETCFG_MODIFY_INFO modify = new STU_DEVICE_NETCFG_MODIFY_INFO();
            modify.szEthname = new char[64];
            Array.Clear(modify.szEthname, 0, 64);
            Array.Copy(Encoding.Default.GetBytes(device._NetcardEthname),
                modify.szEthname, device._NetcardEthname.Length);

            modify.szMac = new char[40];
            Array.Clear(modify.szMac, 0, 40);
            Array.Copy(Encoding.Default.GetBytes(device._MAC),
                modify.szMac, device._MAC.Length);
            // The user name comes from a read-only box, while the password is read per panel, so
            // each device can use a different password.
            string userName = NM_UserName;
            modify.szUser = new char[64];
            Array.Clear(modify.szUser, 0, 64);
            Array.Copy(Encoding.Default.GetBytes(userName),
                modify.szUser, userName.Length);

            string pwd = ipv4Params.Password;
            modify.szPassword = new char[64];
            Array.Clear(modify.szPassword, 0, 64);
            Array.Copy(Encoding.Default.GetBytes(pwd),
                modify.szPassword, pwd.Length);

            modify.reserved1 = new byte[64];
            Array.Clear(modify.reserved1, 0, 64);

            // The casts keep the low 16 bits; port numbers from a search (for example 37777 or 80)
            // fit unchanged.
            modify.nDtsPort = (ushort)device._DtsPort;
            modify.nHttpPort = (ushort)device._HttpPort;
            // The HTTPS and RTSP ports are sent as 0.
            modify.nHttpsPort = 0;
            modify.nRtspPort = 0;
            modify.reserved2 = new byte[64];
            Array.Clear(modify.reserved2, 0, 64);

            string ipv4 = ipv4Params.IPv4;
            modify.IPv4_Address = new char[16];
            Array.Clear(modify.IPv4_Address, 0, 16);
            Array.Copy(Encoding.Default.GetBytes(ipv4),
                modify.IPv4_Address, ipv4.Length);

            string submask = ipv4Params.SubMask;
            modify.IPv4_SubnetMask = new char[16];
            Array.Clear(modify.IPv4_SubnetMask, 0, 16);
            Array.Copy(Encoding.Default.GetBytes(submask),
                modify.IPv4_SubnetMask, submask.Length);

            string gateway = ipv4Params.DefaultGateway;
            modify.IPv4_DefaultGateway = new char[16];
            Array.Clear(modify.IPv4_DefaultGateway, 0, 16);
            Array.Copy(Encoding.Default.GetBytes(gateway),
                modify.IPv4_DefaultGateway, gateway.Length);
            modify.IPv4_DhcpEnable = ipv4Params.DhcpEnable;

            // IPv6 fields are sent as all-'\0' arrays with DHCP off; only the IPv4 part carries
            // new values.
            modify.IPv6_Address = new char[64];
            Array.Clear(modify.IPv6_Address, 0, 64);
            modify.IPv6_SubnetMask = new char[64];
            Array.Clear(modify.IPv6_SubnetMask, 0, 64);
            modify.IPv6_DefaultGateway = new char[64];
            Array.Clear(modify.IPv6_DefaultGateway, 0, 64);
            modify.IPv6_DhcpEnable = false;

            // The device's current address, which is separate from IPv4_Address (the new address
            // taken from the panel).
            modify.szDeviceIpv4 = new char[16];
            Array.Clear(modify.szDeviceIpv4, 0, 16);
            Array.Copy(Encoding.Default.GetBytes(device._Ipv4),
                modify.szDeviceIpv4, device._Ipv4.Length);
            modify.reserved3 = new byte[128];
            Array.Clear(modify.reserved3, 0, 128);

            int modifyLength = Marshal.SizeOf(typeof(STU_DEVICE_NETCFG_MODIFY_INFO));
            IntPtr pModify = Marshal.AllocHGlobal(modifyLength);
            // 同上：先清零，字符串之后才是 '\0'
            Marshal.Copy(new byte[modifyLength], 0, pModify, modifyLength);
            Marshal.StructureToPtr(modify, pModify, true);

            IntPtr szIpv4 = IntPtr.Zero;
            if (0 == _mainWindow.SelectedIpType
                && !string.IsNullOrEmpty(_mainWindow.SelectedIPv4))
            {
                szIpv4 = Marshal.StringToHGlobalAnsi(_mainWindow.SelectedIPv4);
            }
            // On failure both blocks are freed and the Device object is left unchanged.
            if (!NetClient.Net_ModifyDevice(pModify, szIpv4, 3000))
            {
                if (szIpv4 != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocAnsi(szIpv4);
                }
                Marshal.FreeHGlobal(pModify);
                return false;
            }
            if (szIpv4 != IntPtr.Zero)
            {
                Marshal.ZeroFreeGlobalAllocAnsi(szIpv4);
            }
            Marshal.FreeHGlobal(pModify);
            return true;
        }

        /// <summary>
        /// Runs on a worker thread in two passes. The first pass calls CheckPing on every panel;
        /// when it returns false, that panel turns red and takes focus, the address is logged, and
        /// the whole run stops before any device is changed. The second pass modifies each device
        /// in turn, marking its panel red when it is skipped or fails and green when it succeeds.
        /// At the end the user is asked whether to search again.
        /// </summary>
        private void ModifyDeviceFunc()
        {
            _isStopModify = false;
            EnableWhenModify(true);
            foreach (UC_IPv4Params ipv4Params in ip_params_container.Controls)
            {
                // A stop request during the first pass ends the run before any device has been
                // modified.
                if (_isStopModify)
                {
                    AddInfo(modifyStoppedBeforeStartText);
                    EnableWhenModify(false);
                    return;
                }

                if(!ipv4Params.CheckPing())
                {
                    AddInfo(string.Format(ipInUseFormat, ipv4Params.IPv4));
                    ipv4Params.SetBackColor(Color.Red);
                    ipv4Params.FocusItem(0);
                    EnableWhenModify(false);
                    return;
                }
            }
            {
                // With no panels, both passes do nothing, the idle state is restored, and the
                // search prompt still appears.
                string szInfo = "";
                foreach (UC_IPv4Params ipv4Params in ip_params_container.Controls)
                {
                    if (_isStopModify)
                    {
                        AddInfo(modifyStoppedText);
                        EnableWhenModify(false);
                        break;
                    }

                    Device device = ipv4Params.Tag as Device;
                    if (null == device)
                    {
                        AddInfo(panelWithoutDeviceText);
                        ipv4Params.SetBackColor(Color.Red);
                        continue;
                    }

                    if (NetClient.NET_SEARCH_PROTOCOL_TYPE.PT_DAHUA != device._SearchProtocolType)
                    {
                        szInfo = string.Format(modifyUnsupportedFormat, device._MAC);
                        AddInfo(szInfo);
                        ipv4Params.SetBackColor(Color.Red);
                        continue;
                    }

                    // A device must already be activated; ActivateDevice or a search result sets
                    // this flag.
                    if (!device._Activated)
                    {
                        szInfo = string.Format(notActivatedSkippedFormat, device._MAC);
                        AddInfo(szInfo);
                        ipv4Params.SetBackColor(Color.Red);
                        continue;
                    }

                    if (!ModifyDevice(ipv4Params))
                    {
                        szInfo = string.Format(modifyFailedFormat, device._MAC);
                        AddInfo(szInfo);
                        ipv4Params.SetBackColor(Color.Red);
                        continue;
                    }

                    szInfo = string.Format(modifySucceededFormat, device._MAC);
                    AddInfo(szInfo);
                    ipv4Params.SetBackColor(Color.Green);
                }
                // The idle state is restored before the prompt, so the UI is unlocked while the
                // question is shown.
                _isStopModify = true;
                EnableWhenModify(false);
                if (DialogResult.Yes == MyMessageBox.ShowDialog(modifyDoneSearchAgainText, promptCaption, Dialogs.MsgButton.YesNo, Dialogs.MsgType.Info))
                {
                    StartSearchDevices();
                }
            }
        }
        #endregion

        #region 搜索设备
        /// <summary>
        /// Runs on a worker thread with the SearchByIpsParams built by SearchDeviceByIps. It stops
        /// the broadcast search, logs the start in unicast or range form, clears the ARP cache and
        /// calls Net_SearchDevicesByIPs with the prepared address block and the wait time. It then
        /// frees the local-address string and the address block and logs the end.
        /// </summary>
        private void DoSearchDevicesByIp(object obj)
        {
            StopSearchDevices();

            SearchByIpsParams param = (SearchByIpsParams)obj;
            // An ipNum of exactly 1 selects the unicast messages, which also show the target
            // address; any other count uses the range messages.
            if(param.ipNum == 1)
            {
                AddInfo(string.Format(unicastSearchStartFormat,param.ip, param.fstIp));
            }
            else
            {
                AddInfo(string.Format(rangeSearchStartFormat, param.ip));
            }
            
            IntPtr szIpv4 = IntPtr.Zero;
            if (!string.IsNullOrEmpty(param.ip))
            {
                szIpv4 = Marshal.StringToHGlobalAnsi(param.ip);
            }
            ClearArp();
            NetClient.Net_SearchDevicesByIPs(param.info,
                _search_device_by_ips_callback, IntPtr.Zero, szIpv4, IntPtr.Zero, param.waitTime);

            if (IntPtr.Zero != szIpv4)
            {
                Marshal.ZeroFreeGlobalAllocAnsi(szIpv4);
            }
            // This method frees the block that SearchDeviceByIps allocated. param is an unboxed
            // copy of the struct, so setting info to IntPtr.Zero affects only this copy.
            Marshal.FreeHGlobal(param.info);
            param.info = IntPtr.Zero;
            if (param.ipNum == 1)
            {
                AddInfo(string.Format(unicastSearchEndFormat, param.ip, param.fstIp));
            }
            else
            {
                AddInfo(string.Format(rangeSearchEndFormat, param.ip));
            }
        }
        /// <summary>
        /// Passed to Net_Init; disconnect notifications are received and ignored.
        /// </summary>
        private void event_net_disconnect(int loginId, string ip, int port, IntPtr user)
        {
        }
        /// <summary>
        /// Callback for the broadcast search. Results are dropped once StopSearchDevices has set
        /// _stop_search or once the counter has reached _ip_max_cnt; with a cap of 100 and 100
        /// devices already counted, every further reply is discarded. Otherwise the reply is turned
        /// into a Device and passed to AddDevice.
        /// </summary>
        private void event_search_device(IntPtr pDevNetr, IntPtr pUserData)
        {
            if(_stop_search)
            {
                return;
            }
            // Duplicates rejected by AddDevice do not raise the counter, so the cap counts
            // distinct devices only.
            if(_ip_max_cnt <= DeviceCount())
            {
                return;
            }
            if (IntPtr.Zero != pDevNetr)
            {
                STU_DEVICE_SEARCH_INFO searchInfo
                = (STU_DEVICE_SEARCH_INFO)Marshal.PtrToStructure(pDevNetr, typeof(STU_DEVICE_SEARCH_INFO));
                // The reply is ignored when it has no card array or when its current-card index
                // falls outside that array.
                if (null == searchInfo.stuNetCardArr
                    || 0 > searchInfo.nCurNetCardIndex
                    || searchInfo.stuNetCardArr.Length <= searchInfo.nCurNetCardIndex)
                {
                    return;
                }
                STU_SEARCH_NETCARD curNetCard = searchInfo.stuNetCardArr[searchInfo.nCurNetCardIndex];
                // Native strings come in fixed char arrays padded with '\0'; TrimEnd removes that
                // padding.
                string szIpv4 = new string(curNetCard.IPv4_Address).TrimEnd('\0');

                // The pattern is not anchored, so it asks only that four dot-separated digit
                // groups appear somewhere in the string; replies without them, such as an empty
                // address, are dropped.
                if (!Regex.Match(szIpv4, @"\d+\.\d+\.\d+\.\d+").Success)
                {
                    return;
                }
                string szDevType = new string(searchInfo.szDeviceClass).TrimEnd('\0');
                string szDevDesc = new string(searchInfo.szDeviceType).TrimEnd('\0');
                string szIpvs = new string(curNetCard.IPv4_SubnetMask).TrimEnd('\0');
                string szGateway = new string(curNetCard.IPv4_DefaultGateway).TrimEnd('\0');

                string szMac = new string(searchInfo.szMac).TrimEnd('\0');
                string szSN = new string(searchInfo.szSerialNumber).TrimEnd('\0');
                string szSwVer = new string(searchInfo.szSoftVersion).TrimEnd('\0');
                bool bDhcpEnable = false;
                string szEthname = "";
                // The card name and DHCP flag are read only for index 0 to 7; otherwise the name
                // stays "" and DHCP stays false.
                if (0 <= searchInfo.nCurNetCardIndex
                && 8 > searchInfo.nCurNetCardIndex)
                {
                    szEthname = new string(searchInfo.stuNetCardArr[searchInfo.nCurNetCardIndex].szName).TrimEnd('\0');
                    bDhcpEnable = searchInfo.stuNetCardArr[searchInfo.nCurNetCardIndex].IPv4_DhcpEnable;
                }
                Device device = new Device(EM_DEVICE_TYPE.ALDevice, szIpv4, szMac);
                device._SearchProtocolType = searchInfo.nProtocolType;
                device._Activated = searchInfo.bActivated;
                device._DeviceType = szDevType;
                device._Desc = szDevDesc;
                device._Ipv4 = szIpv4;
                device._MAC = szMac;
                device._SN = szSN;
                device._SoftwareVersion = szSwVer;
                device._DtsPort = searchInfo.nDtsPort;
                device._HttpPort = searchInfo.nHttpPort;
                device._IPv4SubMask = szIpvs;
                device._IPv4Gateway = szGateway;
                device._DhcpEnable = bDhcpEnable;
                device._NetcardEthname = szEthname;
                AddDevice(device);
            }
        }

        /// <summary>
        /// Callback for the search by typed addresses. It parses replies the same way as
        /// event_search_device but ignores _stop_search and the device cap, so every valid reply
        /// that arrives within the wait time is offered to AddDevice.
        /// </summary>
        private void event_search_device_by_ips(IntPtr pDevNetr, IntPtr pUserData)
        {
            if (IntPtr.Zero != pDevNetr)
            {
                STU_DEVICE_SEARCH_INFO searchInfo
                = (STU_DEVICE_SEARCH_INFO)Marshal.PtrToStructure(pDevNetr, typeof(STU_DEVICE_SEARCH_INFO));
                if (null == searchInfo.stuNetCardArr
                    || 0 > searchInfo.nCurNetCardIndex
                    || searchInfo.stuNetCardArr.Length <= searchInfo.nCurNetCardIndex)
                {
                    return;
                }
                STU_SEARCH_NETCARD curNetCard = searchInfo.stuNetCardArr[searchInfo.nCurNetCardIndex];
                string szIpv4 = new string(curNetCard.IPv4_Address).TrimEnd('\0');

                if (!Regex.Match(szIpv4, @"\d+\.\d+\.\d+\.\d+").Success)
                {
                    return;
                }
                string szDevType = new string(searchInfo.szDeviceClass).TrimEnd('\0');
                string szDevDesc = new string(searchInfo.szDeviceType).TrimEnd('\0');
                string szIpvs = new string(curNetCard.IPv4_SubnetMask).TrimEnd('\0');
                string szGateway = new string(curNetCard.IPv4_DefaultGateway).TrimEnd('\0');

                string szMac = new string(searchInfo.szMac).TrimEnd('\0');
                string szSN = new string(searchInfo.szSerialNumber).TrimEnd('\0');
                string szSwVer = new string(searchInfo.szSoftVersion).TrimEnd('\0');

                bool bDhcpEnable = false;
                string szEthname = "";
                if (0 <= searchInfo.nCurNetCardIndex
                && 8 > searchInfo.nCurNetCardIndex)
                {
                    szEthname = new string(searchInfo.stuNetCardArr[searchInfo.nCurNetCardIndex].szName).TrimEnd('\0');
                    bDhcpEnable = searchInfo.stuNetCardArr[searchInfo.nCurNetCardIndex].IPv4_DhcpEnable;
                }
                Device device = new Device(EM_DEVICE_TYPE.ALDevice, szIpv4, szMac);
                device._SearchProtocolType = searchInfo.nProtocolType;
                device._Activated = searchInfo.bActivated;
                device._DeviceType = szDevType;
                device._Desc = szDevDesc;
                device._Ipv4 = szIpv4;
                device._MAC = szMac;
                device._SN = szSN;
                device._SoftwareVersion = szSwVer;
                device._IPv4SubMask = szIpvs;
                device._IPv4Gateway = szGateway;
                device._DhcpEnable = bDhcpEnable;
                device._NetcardEthname = szEthname;
                device._DtsPort = searchInfo.nDtsPort;
                device._HttpPort = searchInfo.nHttpPort;
                AddDevice(device);
            }
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// Initializes the native library with the disconnect callback and sets its log option
        /// before the first search starts. The refresh timer then starts.
        /// </summary>
        private void event_this_load(object sender, EventArgs e)
        {
            NetClient.Net_Init(_disconnect_callback, IntPtr.Zero);
            NetClient.Net_SetLogOption(3);
            StartSearchDevices();

            _timer.Start();
        }
        private void event_this_closed(object sender, EventArgs e)
        {
            _timer.Stop();
        }

        /// <summary>
        /// Skipping the refresh while a job runs matters because StartSearchDevices clears the
        /// device list and the panels that the worker is iterating.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if(_isStopActivate && _isStopModify)
            {
                StartSearchDevices();
            }
        }

        /// <summary>
        /// Opens the option dialog just above the status strip. With the strip's top at screen y
        /// 700 and a dialog 200 pixels tall, the dialog is placed at y 499.
        /// </summary>
        private void toolStripMenuItem_search_count_Click(object sender, EventArgs e)
        {
            FrmOption frmOption = new FrmOption(_mainWindow);
            Point pt = PointToScreen(statusStrip.Location);
            frmOption.Location = new Point(pt.X, pt.Y - frmOption.Height - 1);
            frmOption.ShowDialog();
            frmOption.Dispose();
        }

        private void toolStripMenuItem_clear_info_Click(object sender, EventArgs e)
        {
            this.listBox_info.Items.Clear();
        }

        /// <summary>
        /// Empties both the device list and the parameter panels, leaving the two views consistent
        /// with each other.
        /// </summary>
        private void toolStripMenuItem_clear_list_Click(object sender, EventArgs e)
        {
            ClearDevice();
            ClearIpv4ParamsUC();
        }

        private void toolStripMenuItem_refresh_list_Click(object sender, EventArgs e)
        {
            StartSearchDevices();
        }

        /// <summary>
        /// Acts only while the network-parameters tab is selected. A device with an unknown
        /// protocol type, or a device of the supported type that is not yet activated, is reported
        /// in the status label and unchecked again. Otherwise checking a row adds its panel and
        /// unchecking removes it.
        /// </summary>
        private void deviceListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if(this.tabControl_params.SelectedTab
                != this.tabPage_net_params)
            {
                return;
            }
            Device device = e.Item.Tag as Device;
            if(null == device)
            {
                return;
            }
            if(NetClient.NET_SEARCH_PROTOCOL_TYPE.PT_UNKNOWN == device._SearchProtocolType)
            {
                ShowNotify(string.Format(unknownProtocolFormat, device._Ipv4, device._MAC), false);
                e.Item.Checked = false;
                return;
            }
            else if (NetClient.NET_SEARCH_PROTOCOL_TYPE.PT_DAHUA == device._SearchProtocolType
                && !device._Activated)
            {
                ShowNotify(string.Format(activateFirstFormat, device._Ipv4, device._MAC), false);
                e.Item.Checked = false;
                return;
            }
            if (e.Item.Checked)
            {
                AddIpv4ParamsUC(device);
            }
            else
            {
                RemoveIpv4ParamsUC(device);
            }
        }

        private void listview_extra_mouse_down_event(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// When no job is running, changing tab drops every panel and unchecks every row, so
        /// neither tab starts with checks made on the other.
        /// </summary>
        private void tabControl_params_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isStopActivate && _isStopModify)
            {
                ClearIpv4ParamsUC();

                SetAllDeviceUnSelected();
            }
        }
        /// <summary>
        /// Checks run in this order: both boxes filled, no rejected character in the first box, at
        /// least 8 characters, both boxes equal, and at least one checked device. Only then does
        /// activation start on a worker thread. For example, "abc:12345" is rejected for its colon,
        /// and "abcd123" is rejected for having 7 characters.
        /// </summary>
        private void styleButton_jh_start_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox_jh_pswd1.Text)
                || string.IsNullOrEmpty(textBox_jh_pswd2.Text))
            {
                MyMessageBox.Show(passwordEmptyText, promptCaption);
                return;
            }
            string pswd1 = textBox_jh_pswd1.Text;
            // The class covers form feed, CR, LF, double and single quotes, colon, ampersand and
            // slash; backslash is tested separately with Contains.
            if (Regex.Match(pswd1, @"[\f\r\n\""':&\/]").Success
                || pswd1.Contains('\\'))
            {
                MyMessageBox.Show(passwordBadCharText, promptCaption);
                textBox_jh_pswd1.Text = "";
                textBox_jh_pswd1.Focus();
                return;
            }
            if (8 > pswd1.Length)
            {
                MyMessageBox.Show(passwordTooShortText, promptCaption);
                textBox_jh_pswd1.Focus();
                textBox_jh_pswd1.SelectionStart = textBox_jh_pswd1.TextLength;
                return;
            }
            string pswd2 = textBox_jh_pswd2.Text;
            if (pswd1 != pswd2)
            {
                MyMessageBox.Show(passwordMismatchText, promptCaption);
                textBox_jh_pswd2.Focus();
                textBox_jh_pswd2.SelectAll();
                return;
            }
            InitSelectedDevices();
            if (0 == _selectedDevices.Count)
            {
                MyMessageBox.Show(noDeviceCheckedText, promptCaption);
                return;
            }
            MyInvokeHandler myInvokeHandler = ActivateDevicesFunc;
            MyInvoker.InvokeHandlerThread(myInvokeHandler, true);
        }

        /// <summary>
        /// Only sets the flag; the worker sees it before the next device.
        /// </summary>
        private void styleButton_jh_cancel_Click(object sender, EventArgs e)
        {
            _isStopActivate = true;
        }

        /// <summary>
        /// A PasswordChar of '\0' shows the text in plain form, and '*' masks it.
        /// </summary>
        private void checkBox_jh_pswd2_CheckedChanged(object sender, EventArgs e)
        {
            textBox_jh_pswd2.PasswordChar = checkBox_jh_pswd2.Checked ? '\0' : '*';
        }

        private void checkBox_jh_pswd1_CheckedChanged(object sender, EventArgs e)
        {
            textBox_jh_pswd1.PasswordChar = checkBox_jh_pswd1.Checked ? '\0' : '*';
        }

        /// <summary>
        /// Every panel is validated with CheckPassword, CheckIpv4Params and CheckIPMaskGateway
        /// before anything starts. The first panel that fails is greyed, focused and reported, and
        /// no worker is started. When all pass, ModifyDeviceFunc runs on a worker thread.
        /// </summary>
        private void styleButton_nm_start_modify_Click(object sender, EventArgs e)
        {
            foreach (UC_IPv4Params ipv4Params in ip_params_container.Controls)
            {
                if (!ipv4Params.CheckPassword())
                {
                    MyMessageBox.Show(panelPasswordInvalidText, promptCaption);
                    ipv4Params.SetBackColor(Color.LightGray);
                    ipv4Params.FocusItem(0);
                    EnableWhenModify(false);
                    return;
                }
                if (!ipv4Params.CheckIpv4Params())
                {
                    MyMessageBox.Show(panelAddressZeroText, promptCaption);
                    ipv4Params.SetBackColor(Color.LightGray);
                    ipv4Params.FocusItem(0);
                    EnableWhenModify(false);
                    return;

                }
                if(!ipv4Params.CheckIPMaskGateway())
                {
                    MyMessageBox.Show(gatewayOtherSubnetText, promptCaption);
                    ipv4Params.SetBackColor(Color.LightGray);
                    ipv4Params.FocusItem(0);
                    EnableWhenModify(false);
                    return;
                }
            }
            MyInvokeHandler myInvokeHandler = ModifyDeviceFunc;
            MyInvoker.InvokeHandlerThread(myInvokeHandler, true);

        }

        /// <summary>
        /// Only sets the flag; ModifyDeviceFunc sees it before the next panel in either pass.
        /// </summary>
        private void styleButton_nm_stop_modify_Click(object sender, EventArgs e)
        {
            _isStopModify = true;
        }

        private void styleButton_nm_clear_uc_Click(object sender, EventArgs e)
        {
            ClearIpv4ParamsUC();

            SetAllDeviceUnSelected();
        }

        private void checkBox_nm_pswd_CheckedChanged(object sender, EventArgs e)
        {
            textBox_nm_pswd.PasswordChar = checkBox_nm_pswd.Checked ? '\0' : '*';
        }

        private void event_same_nm_password(object sender, EventArgs e)
        {
            SetAllIpv4ParamsSamePswd(NM_Password);
        }

        /// <summary>
        /// Shows the String30 message, then strips every rejected character while keeping the rest,
        /// so "ab:c" becomes "abc". Setting Text raises TextChanged again, and that second call
        /// finds nothing to strip.
        /// </summary>
        private void textBox_jh_pswd1_TextChanged(object sender, EventArgs e)
        {
            string pswd = textBox_jh_pswd1.Text;
            if (Regex.Match(pswd, @"[\f\r\n\""':&\/]").Success 
                || pswd.Contains('\\'))
            {
                MyMessageBox.Show(this.rm.GetString("String30"), promptCaption);
                // 去掉不允许的字符（键入或粘贴在任何位置），其余字符保留；光标放在末尾
                textBox_jh_pswd1.Text = Regex.Replace(pswd, @"[\f\r\n\""':&\/\\]", "");
                textBox_jh_pswd1.SelectionStart = textBox_jh_pswd1.TextLength;
            }
        }

        /// <summary>
        /// The same filtering for the confirmation box, using the String31 message.
        /// </summary>
        private void textBox_jh_pswd2_TextChanged(object sender, EventArgs e)
        {
            string pswd = textBox_jh_pswd2.Text;
            if (Regex.Match(pswd, @"[\f\r\n\""':&\/]").Success
                || pswd.Contains('\\'))
            {
                MyMessageBox.Show(this.rm.GetString("String31"), promptCaption);
                textBox_jh_pswd2.Text = Regex.Replace(pswd, @"[\f\r\n\""':&\/\\]", "");
                textBox_jh_pswd2.SelectionStart = textBox_jh_pswd2.TextLength;
            }
        }
        #endregion

        #region 窗口子类接口实现

        /// <summary>
        /// A device with the same type, IPv4 and MAC is returned as found, with no new row and no
        /// change to the counter. A new device is created by the base class, linked to this window,
        /// shown in the list view and counted.
        /// </summary>
        public override Device AddDevice(EM_DEVICE_TYPE type, string ipv4, string mac)
        {
            var device = FindDevice(type, ipv4, mac);
            if (null != device)
            {
                return device;
            }
            device = base.AddDevice(type, ipv4, mac);
            device._RelatedSubWindow = this;
            deviceListView.AddDeviceItem(device);
            IncreaseDeviceCount();

            return device;
        }

        /// <summary>
        /// Silently drops a device whose type, IPv4 and MAC are already stored; both search
        /// callbacks rely on this to avoid listing the same device twice.
        /// </summary>
        public override void AddDevice(Device device)
        {
            var dev = FindDevice(device._Type, device._Ipv4, device._MAC);
            if (null != dev)
            {
                return;
            }
            device._RelatedSubWindow = this;
            base.AddDevice(device);
            deviceListView.AddDeviceItem(device);
            IncreaseDeviceCount();

        }

        /// <summary>
        /// The selection, the store and the counter are cleared at once; the list-view rows are
        /// cleared on the UI thread.
        /// </summary>
        public override void ClearDevice()
        {
            _selectedDevices.Clear();
            _devices.Clear();
            ResetDeviceCount();
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(() => {
                ClearDeviceFromListView();
            }));
        }
        #endregion

        #region 窗口数据操作
        /// <summary>
        /// Set to true by StopSearchDevices and to false by StartSearchDevices; only the broadcast
        /// callback reads it.
        /// </summary>
        private bool _stop_search = false;
        /// <summary>
        /// The order matters: the old search is stopped and its handle closed, the devices and
        /// panels are cleared, the cap is reloaded from the main window, the stop flag is lowered,
        /// and only then is DoSearchDevices queued and started. Replies that arrive between the
        /// stop and the lowering of the flag are ignored.
        /// </summary>
        public void StartSearchDevices()
        {
            StopSearchDevices();

            ClearDevice();
            ClearIpv4ParamsUC();
            _ip_max_cnt = _mainWindow.MaxIPs;
            _ip_type = EM_IP_SEARCH_TYPE.All;
            _stop_search = false;
            _search_thread.AddHandler(DoSearchDevices);
            _search_thread.Start(null);
        }

        /// <summary>
        /// Closes the native handle before raising the flag and stopping the thread, then removes
        /// the thread's handlers so that a later Start runs only what is queued next.
        /// </summary>
        public void StopSearchDevices()
        {
            CloseSearchDeviceHandle();
            _stop_search = true;
            _search_thread.Stop();
            _search_thread.ClearHandler();
        }

        /// <summary>
        /// Always writes to the status label; a message box is shown only when bMsgBox is true, and
        /// the ItemChecked handler passes false.
        /// </summary>
        public override void ShowNotify(string info, bool bMsgBox = true)
        {
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(() =>
            {
                label_info.Text = info;
                if (bMsgBox)
                {
                    MyMessageBox.Show(info, promptCaption);
                }
            }));
        }
        /// <summary>
        /// Adds the newest entry at the top with a "yyyy-MM-dd HH:mm:ss : " prefix. Once the list
        /// holds more than 2000 entries, the next call clears it before inserting, leaving one
        /// entry.
        /// </summary>
        public void AddInfo(string info)
        {
            MyInvoker.InvokeHandler(this,
                new MyWindowInvokeHandler(() =>
                {
                    if (2000 < listBox_info.Items.Count)
                    {
                        listBox_info.Items.Clear();
                    }
                    string strInfo = string.Format("{0} : {1}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), info);
                    listBox_info.Items.Insert(0, strInfo);
                }));

        }

        /// <summary>
        /// A refresh is a full restart, which also clears the checked rows and panels.
        /// </summary>
        public override void RefreshDevices()
        {
            StartSearchDevices();
        }

        /// <summary>
        /// After the add dialog returns OK, builds a STU_DEVICE_IP_SEARCH_INFO in which each target
        /// address takes its own 64-char slot. A single address gets a 3000 ms wait. A range is
        /// expanded address by address and waits 8000, 10000 or 12000 ms depending on its size. The
        /// unmanaged block is handed to DoSearchDevicesByIp on a worker thread, which frees it.
        /// </summary>
        public override void SearchDeviceByIps()
        {
            FrmAddDevice frm = new FrmAddDevice(this);
            if (DialogResult.OK != frm.ShowDialog(this))
            {
                return;
            }

            STU_DEVICE_IP_SEARCH_INFO info = new STU_DEVICE_IP_SEARCH_INFO();
            info.dwSize = (UInt32)Marshal.SizeOf(typeof(STU_DEVICE_IP_SEARCH_INFO));
            info.szIPs = new char[16384];
            Array.Clear(info.szIPs, 0, 16384);
            SearchByIpsParams param = new SearchByIpsParams();
            if (0 == frm.IpAddType)
            {
                info.nIpNum = 1;
                string ip = frm.SingleIPv4.ToString();
                // The single address goes into slot 0, and the rest of the array stays '\0'.
                Array.Copy(ip.ToArray(), info.szIPs, ip.Length);
                param.waitTime = 3000;
                param.fstIp = ip;
            }
            else
            {
                IPAddress multiIP4Begin = frm.MultiIPv4Begin;
                IPAddress multiIP4End = frm.MultiIPv4End;
                IPAddress multiIP4Mask = frm.MultiSubMask;

                UInt32 multiIP4BeginInt = 0;
                UInt32 multiIP4EndInt = 0;
                UInt32 multiIP4MaskInt = 0;
                //大端转小端
                byte[] bytesBeginIP = new byte[4];
                bytesBeginIP[0] = (byte)((UInt32)0xff & multiIP4Begin.Address);
                bytesBeginIP[1] = (byte)((UInt32)0xff & multiIP4Begin.Address >> 8);
                bytesBeginIP[2] = (byte)((UInt32)0xff & multiIP4Begin.Address >> 16);
                bytesBeginIP[3] = (byte)((UInt32)0xff & multiIP4Begin.Address >> 24);
                multiIP4BeginInt = ((UInt32)bytesBeginIP[0] << 24) | ((UInt32)bytesBeginIP[1] << 16) | ((UInt32)bytesBeginIP[2] << 8) | (UInt32)bytesBeginIP[3];

                byte[] bytesEndIP = new byte[4];
                bytesEndIP[0] = (byte)((UInt32)0xff & multiIP4End.Address);
                bytesEndIP[1] = (byte)((UInt32)0xff & multiIP4End.Address >> 8);
                bytesEndIP[2] = (byte)((UInt32)0xff & multiIP4End.Address >> 16);
                bytesEndIP[3] = (byte)((UInt32)0xff & multiIP4End.Address >> 24);
                multiIP4EndInt = ((UInt32)bytesEndIP[0] << 24) | ((UInt32)bytesEndIP[1] << 16) | ((UInt32)bytesEndIP[2] << 8) | (UInt32)bytesEndIP[3];

                byte[] bytesMask = new byte[4];
                bytesMask[0] = (byte)((UInt32)0xff & multiIP4Mask.Address);
                bytesMask[1] = (byte)((UInt32)0xff & multiIP4Mask.Address >> 8);
                bytesMask[2] = (byte)((UInt32)0xff & multiIP4Mask.Address >> 16);
                bytesMask[3] = (byte)((UInt32)0xff & multiIP4Mask.Address >> 24);
                multiIP4MaskInt = ((UInt32)bytesMask[0] << 24) | ((UInt32)bytesMask[1] << 16) | ((UInt32)bytesMask[2] << 8) | (UInt32)bytesMask[3];

                UInt32 uiBeginIP = ~multiIP4MaskInt & multiIP4BeginInt;
                UInt32 uiEndIP = ~multiIP4MaskInt & multiIP4EndInt;

                // With a begin host of 10 and an end host of 20 the count is 11. Both ends are
                // included.
                info.nIpNum = (int)(uiEndIP - uiBeginIP) + 1;
                info.szIPs = new char[16384];
                Array.Clear(info.szIPs, 0, 16384);
                for (int i = 0; i < info.nIpNum; ++i)
                {
                    UInt32 ipu = (UInt32)(multiIP4BeginInt + i);
                    byte[] bts = new byte[4];
                    bts[0] = (byte)((UInt32)0xff & ipu);
                    bts[1] = (byte)((UInt32)0xff & ipu >> 8);
                    bts[2] = (byte)((UInt32)0xff & ipu >> 16);
                    bts[3] = (byte)((UInt32)0xff & ipu >> 24);
                    // bts[3] holds the highest byte, so it is printed first as the leading octet.
                    string szIp = string.Format("{0}.{1}.{2}.{3}", bts[3], bts[2], bts[1], bts[0]);

                    // Address i starts at char offset i * 64; 11 addresses fill offsets 0 to 640,
                    // and the 16384-char array has 256 such slots.
                    Array.Copy(szIp.ToArray(), 0, info.szIPs, i * 64, szIp.Length);
                }
                // Larger ranges get longer waits: 11 addresses wait 8000 ms, 100 wait 10000 ms,
                // and 150 or more wait 12000 ms.
                if (50 > info.nIpNum)
                {
                    param.waitTime = 8000;
                }
                else if (150 > info.nIpNum)
                {
                    param.waitTime = 10000;
                }
                else
                {
                    param.waitTime = 12000;
                }
                param.fstIp = multiIP4Begin.ToString();
            }
            // The block is sized from dwSize, which is the marshalled size of the struct.
            // Ownership passes to DoSearchDevicesByIp, which frees it after the native call.
            IntPtr pInfo = Marshal.AllocHGlobal((int)info.dwSize);
            Marshal.StructureToPtr(info, pInfo, true);
            // Mono 只封送 szIPs 中第一个 IP（到第一个 '\0' 为止），这里把全部 64 字节的 IP 槽按字节写入
            Marshal.Copy(Encoding.Default.GetBytes(info.szIPs), 0, pInfo + (int)Marshal.OffsetOf(typeof(STU_DEVICE_IP_SEARCH_INFO), "szIPs"), info.szIPs.Length);

            // Unlike the broadcast search, this path does not look at SelectedIpType; an empty
            // address later becomes IntPtr.Zero in DoSearchDevicesByIp.
            if(string.IsNullOrEmpty(this._MainWindow.SelectedIPv4))
            {
                param.ip = "";
            }
            else
            {
                param.ip = this._MainWindow.SelectedIPv4;
            }
            param.ipNum = info.nIpNum;
            param.info = pInfo;
            // The struct is boxed and handed to DoSearchDevicesByIp on a worker thread.
            MyInvoker.InvokeHandlerThread(new MyWindowParamInvokeHandler(DoSearchDevicesByIp), param, true);
        }
        #endregion

        /// <summary>
        /// Carries a search by typed addresses to its worker: ipNum chooses the unicast or range
        /// messages, waitTime is passed to the native call in milliseconds, ip is the local address
        /// or "", info is the unmanaged block the worker frees, and fstIp is the first target
        /// address used in the messages.
        /// </summary>
        public struct SearchByIpsParams
        {
            public int ipNum;
            public int waitTime;
            public string ip;
            public IntPtr info;
            public string fstIp;
        }
        public struct SearchByLocalIpParams
        {
            public string curSelIp;
            public string ip;
            public string submask;
        }
        public struct TelnetParams
        {
            public string strLocalIp;
            public bool bEnable;
            public Device device;
        }
    }
}
