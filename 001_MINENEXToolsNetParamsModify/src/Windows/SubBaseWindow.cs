/*
 * Provides a dockable document window that keeps a list of devices for its subclasses. The
 * constructor creates the list and hooks Load, and Load fills in the main window reference and the
 * window handle. Device lookups, additions and clearing all take _device_lock first, so they do
 * not interleave with each other. The notify, refresh and search methods are empty virtual hooks
 * for subclasses to override.
 */
using TordeRix;
using MINENEX.Tools.NetParamsModify.IWindows;
using MINENEX.Window.UI.Docking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify.Windows
{
    public class SubBaseWindow : DockContent, ISubWindow, IUnknownWindow
    {
        private IContainer components;

        /// <summary>
        /// Every method here that reads or changes _devices locks on this object first; the
        /// _Devices getter hands out the list without locking.
        /// </summary>
        protected object _device_lock = new object();

        /// <summary>
        /// Stays IntPtr.Zero until the Load handler runs, so _IntPtr reads zero before the window
        /// is shown.
        /// </summary>
        private IntPtr _int_ptr = IntPtr.Zero;
        protected IMainWindow _mainWindow;

        protected string _importCfg;
        protected string _exportCfg;

        protected EM_WINDOW_TYPE _wndType = EM_WINDOW_TYPE.ALWindow;

        protected string _username = "";
        protected string _password = "";

        protected List<Device> _devices;
        protected Timer _timer = new Timer();

        public SubBaseWindow()
        {
            InitializeComponent();
            // Must run after InitializeComponent: it creates _devices, which the device methods
            // use, and attaches the Load and Closed handlers.
            InitializeOtherComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SubBaseWindow));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(417, 278);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SubBaseWindow";
            this.Text = "BaseWindow";
            this.ResumeLayout(false);
        }

        public IntPtr _IntPtr
        {
            get { return _int_ptr; }
        }

        public IMainWindow _MainWindow
        {
            get { return _mainWindow; }
        }

        public EM_WINDOW_TYPE _WndType
        {
            get { return _wndType; }
        }

        public List<Device> _Devices
        {
            get { return _devices; }
        }

        public string _UserName
        {
            get { return _username; }
        }

        public string _Password
        {
            get { return _password; }
        }

        private void InitializeOtherComponent()
        {
            _devices = new List<Device>();

            this.CloseButton = true;
            this.CloseButtonVisible = true;
            // With HideOnClose false, closing the window removes it instead of only hiding it.
            this.HideOnClose = false;
            this.DockAreas = DockAreas.Document;

            this.Load += new EventHandler(event_this_load);
            this.FormClosed += new FormClosedEventHandler(event_this_closed);
        }

        private void event_this_load(object sender, EventArgs e)
        {
            // _MainWindow stays null until this handler runs.
            _mainWindow = WindowFactory.GetMainWindowInstance();
            _int_ptr = this.Handle;
        }

        private void event_this_closed(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Scans the list in insertion order and returns the first device whose type, IPv4 and MAC
        /// all match, or null when none does.
        /// </summary>
        public virtual Device FindDevice(EM_DEVICE_TYPE type, string ipv4, string mac)
        {
            lock (_device_lock)
            {
                Device dev = null;

                foreach (Device device in _devices)
                {
                    if (device._Type == type && device._Ipv4 == ipv4 && device._MAC == mac)
                    {
                        dev = device;
                        break;
                    }
                }
                return dev;
            }
        }

        /// <summary>
        /// Adds a device without checking for duplicates; adding the same type, IP and MAC twice
        /// stores two entries, and FindDevice then returns the earlier one.
        /// </summary>
        public virtual Device AddDevice(EM_DEVICE_TYPE type, string ipv4, string mac)
        {
            lock (_device_lock)
            {
                Device device = new Device(type, ipv4, mac);
                _devices.Add(device);
                return device;
            }
        }

        /// <summary>
        /// 连接设备时，将设备类型设为ALDevice
        /// </summary>
        /// <param name="device"></param>
        public virtual void AddDevice(Device device)
        {
            // A null device is ignored and never takes the lock.
            if (device == null)
                return;

            lock (_device_lock)
            {
                // The caller's type is overwritten before the device is stored.
                device._Type = EM_DEVICE_TYPE.ALDevice;
                _devices.Add(device);
            }
        }

        public virtual void ClearDevice()
        {
            lock (_device_lock)
            {
                _devices.Clear();
            }
        }

        public virtual void ShowNotify(string info, bool bMsgBox = true)
        {
            
        }

        public virtual void RefreshDevices()
        {
        }

        /// <summary>
        /// 根据IP搜索设备
        /// </summary>
        public virtual void SearchDeviceByIps()
        {
        }
    }
}
