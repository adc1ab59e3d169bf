/*
 * Shows discovered network devices in an owner-drawn, details-view list with one row per Device
 * and eleven columns. Labels are in English, traditional Chinese or simplified Chinese, chosen by
 * a Language value read from the registry when the control is built. Callers add devices through
 * AddDeviceItem, which appends a row, re-sorts by the IP column and renumbers the first column;
 * each row keeps its Device in Tag. Each right press rebuilds the control's context menu, either a
 * per-device menu whose items carry the clicked row or a list-wide menu. The click handlers route
 * by menu item Name to selection changes, to the ISubWindow set through _SubWindow, or to the
 * row's Device; left presses on a row go to the public _extra_mouse_left_down handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using Microsoft.Win32;
using TordeRix.Delegate;
using MINENEX.LIB.NetLibrary;
using MINENEX.Tools.NetParamsModify.IWindows;
using TordeRix;

namespace MINENEX.Tools.NetParamsModify.Components
{
    public class DeviceListView : ListView
    {
        /// <summary>
        /// Characters IsFloatNumber accepts: the ten digits and the dot.
        /// </summary>
        private const string _number_string = "0123456789.";

        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Fill colour DrawProgress uses for any result other than Fail; the next field is the Fail
        /// fill and the one after it the percentage text colour.
        /// </summary>
        private Color _progressSuccessColor = Color.Pink;
        private Color _progressFailColor = Color.Red;
        private Color _progressTextColor = Color.White;

        /// <summary>
        /// Row background for devices of the protocol type AddDeviceItem tests for; fully
        /// transparent, so the list's own background shows through.
        /// </summary>
        private Color _enableColor = Color.Transparent;
        /// <summary>
        /// Row background for all other devices: light gray at alpha 50 out of 255, so mostly
        /// see-through.
        /// </summary>
        private Color _disableColor = Color.FromArgb(50, 224, 224, 224);

        /// <summary>
        /// Column that OnDrawSubItem leaves undrawn; -1 matches no column, and nothing in this
        /// class assigns another value, so every sub-item gets default drawing.
        /// </summary>
        private int _progressIndex = -1;
        /// <summary>
        /// Language selector from the registry: 1033 picks the English strings, 1028 the
        /// traditional Chinese ones, and any other value, including 0 when the value is missing or
        /// not an integer, the simplified Chinese ones.
        /// </summary>
        private int value_Language = 0;

        private ImageList _image_list = new ImageList();
        /// <summary>
        /// Window that carries out the refresh and unicast-search menu commands; set through
        /// _SubWindow.
        /// </summary>
        private ISubWindow _subWindow;

        /// <summary>
        /// Optional handler called on a left press over a row, with the hit ListViewItem as sender;
        /// when it is null the press is ignored.
        /// </summary>
        public MouseEventHandler _extra_mouse_left_down;


        /// <summary>
        /// Reads the language before InitializeOtherComponent, because the column headers built
        /// there take their text from value_Language.
        /// </summary>
        public DeviceListView()
        {
            string strLanguage = string.Empty;
            try
            {
                RegistryKey theLocalMachine = Registry.LocalMachine;
                // Opens the tool's uninstall entry read-only under the 32-bit registry view; a
                // missing key leaves the language string empty.
                RegistryKey NetParamsModify = theLocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\NetParamsModify", false);
                if (NetParamsModify != null)
                {
                    // 没有 Language 值时 GetValue 返回 null，按空串处理
                    strLanguage = Convert.ToString(NetParamsModify.GetValue("Language"));
                    NetParamsModify.Close();
                }
            }
            catch (Exception e)
            {
                // A registry failure is only reported in a message box; construction carries on
                // with the empty string.
                MessageBox.Show(e.Message);
            }
            // An empty or non-numeric string makes TryParse fail and set value_Language to 0,
            // which selects the simplified Chinese labels.
            int.TryParse(strLanguage, out value_Language);

            InitializeComponent();
            InitializeOtherComponent();
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus registration with the designer's
        /// container before the components are created.
        /// </summary>
        public DeviceListView(System.ComponentModel.IContainer container)
        {
            string strLanguage = string.Empty;
            try
            {
                RegistryKey theLocalMachine = Registry.LocalMachine;
                RegistryKey NetParamsModify = theLocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\NetParamsModify", false);
                if (NetParamsModify != null)
                {
                    strLanguage = Convert.ToString(NetParamsModify.GetValue("Language"));
                    NetParamsModify.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            int.TryParse(strLanguage, out value_Language);

            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            InitializeOtherComponent();
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets ListView release
        /// its own resources.
        /// </summary>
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
            components = new Container();
        }

        /// <summary>
        /// The menu handlers call RefreshDevices and SearchDeviceByIps on this value without a null
        /// check, so it has to be set before those menu items are clicked.
        /// </summary>
        public ISubWindow _SubWindow
        {
            get
            {
                return this._subWindow;
            }
            set
            {
                _subWindow = value;
            }
        }

        /********************* properties *******************/


        [Category("ListView Progress Success Color")]
        public Color ProgressSuccessColor
        {
            get
            {
                return _progressSuccessColor;
            }
            set
            {
                _progressSuccessColor = value;
            }
        }

        [Category("ListView Progress Fail Color")]
        public Color ProgressFailColor
        {
            get
            {
                return _progressFailColor;
            }
            set
            {
                _progressFailColor = value;
            }
        }

        [Category("ListView Progress Text Color")]
        public Color ProgressTextColor
        {
            get
            {
                return _progressTextColor;
            }
            set
            {
                _progressTextColor = value;
            }
        }

        [Category("ListView Progress Index")]
        public int ProgressIndex
        {
            get
            {
                return _progressIndex;
            }
        }

        /// <summary>
        /// Live row count; AddDeviceItem uses it for the provisional number of a new row.
        /// </summary>
        public int ItemCount
        {
            get
            {
                return Items.Count;
            }
        }

        /********************** other methods ******************/

        private void InitializeOtherComponent()
        {
            // Double buffering reduces flicker from the repeated repaints of an owner-drawn list.
            DoubleBuffered = true;
            // With OwnerDraw in Details view, painting goes through the OnDrawColumnHeader and
            // OnDrawSubItem overrides below.
            OwnerDraw = true;
            View = View.Details;
            FullRowSelect = true;
            CheckBoxes = false;
            ShowItemToolTips = true;
            GridLines = true;
            _progressIndex = -1;

            // Columns are built before any rows are added, because AddDeviceItem fills the eleven
            // sub-items by position in this column order.
            InitializeColumns();

            //设置鼠标事件
            MouseDown += new MouseEventHandler(event_this_mouse_down);

            //设置列表排序
            ListViewItemSorter = new ListViewItemComparer(2, SortOrder.Ascending);
        }

        /// <summary>
        /// Builds the eleven headers in the order AddDeviceItem adds sub-items: number, activation
        /// status, IP, type, description, MAC, serial number, software version, DHCP, device port,
        /// HTTP port. Index 2 is the IP column passed to the sorter in InitializeOtherComponent.
        /// The list is cleared first so that a repeated call does not duplicate headers.
        /// </summary>
        private void InitializeColumns()
        {
            Columns.Clear();

            ColumnHeader tmpColumnHeader = null;

            //下标
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_index";
            // Every header chooses its text with the same three-way test on value_Language; a new
            // language needs a branch in each of these blocks and in the menu and row builders.
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Number";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "序號";
            }
            else
            {
                tmpColumnHeader.Text = "序号";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Left;
            tmpColumnHeader.Width = 50;
            Columns.Add(tmpColumnHeader);

            //设备激活
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_activate_status";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Active Status";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "激活狀態";
            }
            else
            {
                tmpColumnHeader.Text = "激活状态";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 70;
            Columns.Add(tmpColumnHeader);


            //设备IP
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_ip";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Device IP";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "設備 IP";
            }
            else
            {
                tmpColumnHeader.Text = "设备 IP";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 120;
            Columns.Add(tmpColumnHeader);


            //设备类型
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_type";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Device Type";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "設備類型";
            }
            else
            {
                tmpColumnHeader.Text = "设备类型";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 120;
            Columns.Add(tmpColumnHeader);


            //设备描述
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_desc";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Device Description";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "設備描述";
            }
            else
            {
                tmpColumnHeader.Text = "设备描述";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 120;
            Columns.Add(tmpColumnHeader);

            //设备Mac
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_mac";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Mac Address";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "MAC地址";
            }
            else
            {
                tmpColumnHeader.Text = "MAC地址";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 140;
            Columns.Add(tmpColumnHeader);


            //设备SN
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_sn";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Serial Number";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "序列號";
            }
            else
            {
                tmpColumnHeader.Text = "序列号";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 120;
            Columns.Add(tmpColumnHeader);


            //设备软件版本
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_softver";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Soft Vision";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "軟件版本";
            }
            else
            {
                tmpColumnHeader.Text = "软件版本";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 120;
            Columns.Add(tmpColumnHeader);


            //DHCP是否启用
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_ipv_dhcp";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "DHCP Enable";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "DHCP 使能";
            }
            else
            {
                tmpColumnHeader.Text = "DHCP 使能";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 80;
            Columns.Add(tmpColumnHeader);


            //设备端口
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_dtsport";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Device Port";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "設備端口";
            }
            else
            {
                tmpColumnHeader.Text = "设备端口";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 80;
            Columns.Add(tmpColumnHeader);


            //Http端口
            tmpColumnHeader = new ColumnHeader();
            tmpColumnHeader.Name = "ch_device_httpport";
            if (value_Language == 1033)
            {
                tmpColumnHeader.Text = "Http Port";
            }
            else if (value_Language == 1028)
            {
                tmpColumnHeader.Text = "Http 端口";
            }
            else
            {
                tmpColumnHeader.Text = "Http 端口";
            }
            tmpColumnHeader.TextAlign = HorizontalAlignment.Center;
            tmpColumnHeader.Width = 80;
            Columns.Add(tmpColumnHeader);
        }

        /// <summary>
        /// Builds the right-click menu for one row: select, deselect, multicast refresh, unicast
        /// search, ping and open web page. Each item stores the clicked ListViewItem in its Tag so
        /// event_tsmi_item_click can reach that row's Device.
        /// </summary>
        private void SetDeviceItemContextMenuStrip(ListViewItem item)
        {
            Device device = item.Tag as Device;
            // A row with no Device in Tag gets no new menu, so whatever menu was attached earlier
            // stays in place.
            if (device == null)
            {
                return;
            }

            ContextMenuStrip menus = new ContextMenuStrip();
            menus.BackColor = Color.WhiteSmoke;
            menus.ForeColor = Color.Black;

            ToolStripMenuItem tmpMenu = null;
            ToolStripSeparator tmpSeparator = null;
            // Menu items share the list's font so they match the rows.
            Font font = this.Font;

            //select all
            string select_all;
            if (value_Language == 1033)
            {
                select_all = "Select all (&A)";
            }
            else if (value_Language == 1028)
            {
                select_all = "全部選中(&A)";
            }
            else
            {
                select_all = "全部选中(&A)";
            }

            // The click handlers dispatch on item Names, not texts, so labels can be translated
            // freely while the Names must stay in step with the checks in event_tsmi_item_click.
            tmpMenu = new ToolStripMenuItem(select_all);
            tmpMenu.Name = "tsmi_select_all";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Tag = item;
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);

            //unselect all
            string unselect_all;
            if (value_Language == 1033)
            {
                unselect_all = "Deselect (&C)";
            }
            else if (value_Language == 1028)
            {
                unselect_all = "取消選中(&C)";
            }
            else
            {
                unselect_all = "取消选中(&C)";
            }

            tmpMenu = new ToolStripMenuItem(unselect_all);
            tmpMenu.Name = "tsmi_unselect_all";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Tag = item;
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);

            //分割线
            tmpSeparator = new ToolStripSeparator();
            menus.Items.Add(tmpSeparator);


            //刷新列表
            string refresh_list;
            if (value_Language == 1033)
            {
                refresh_list = "Refresh list (multicast)(&M)";
            }
            else if (value_Language == 1028)
            {
                refresh_list = "刷新列表(組播)(&M)";
            }
            else
            {
                refresh_list = "刷新列表(组播)(&M)";
            }

            tmpMenu = new ToolStripMenuItem(refresh_list);
            tmpMenu.Name = "tsmi_refresh_list";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Tag = item;
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);

            //以单播方式搜索
            string search_sb_list;
            if (value_Language == 1033)
            {
                search_sb_list = "Unicast search (&S)";
            }
            else if (value_Language == 1028)
            {
                search_sb_list = "單播搜索(&S)";
            }
            else
            {
                search_sb_list = "单播搜索(&S)";
            }
            tmpMenu = new ToolStripMenuItem(search_sb_list);
            tmpMenu.Name = "tsmi_search_sb_list";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Tag = item;
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);


            //分割线
            tmpSeparator = new ToolStripSeparator();
            menus.Items.Add(tmpSeparator);


            //ping
            string ping_test;
            if (value_Language == 1033)
            {
                ping_test = "Ping Test (&P)";
            }
            else if (value_Language == 1028)
            {
                ping_test = "Ping测试(&P)";
            }
            else
            {
                ping_test = "Ping测试(&P)";
            }
            tmpMenu = new ToolStripMenuItem(ping_test);
            tmpMenu.Name = "tsmi_ping_test";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Tag = item;
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);

            //go web
            string go_web;
            if (value_Language == 1033)
            {
                go_web = "Access to Web (&W)";
            }
            else if (value_Language == 1028)
            {
                go_web = "訪問Web(&W)";
            }
            else
            {
                go_web = "访问Web(&W)";
            }
            tmpMenu = new ToolStripMenuItem(go_web);
            tmpMenu.Name = "tsmi_go_web";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Tag = item;
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);

            // 每次右键替换整个控件的菜单，先释放上一个
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Dispose();
            }
            // The new menu becomes the control's own, so the next rebuild disposes it in turn.
            ContextMenuStrip = menus;
        }

        /// <summary>
        /// Builds the menu used when the press misses every row: select, deselect, multicast
        /// refresh and unicast search. It has no ping or web entries because there is no row to act
        /// on, and its items carry no Tag.
        /// </summary>
        private void SetListContextMenuStrip()
        {
            ContextMenuStrip menus = new ContextMenuStrip();
            menus.BackColor = Color.WhiteSmoke;
            menus.ForeColor = Color.Black;

            ToolStripMenuItem tmpMenu = null;
            ToolStripSeparator tmpSeparator = null;
            Font font = this.Font;

            //select all
            string select_all;
            if (value_Language == 1033)
            {
                select_all = "Select All (&A)";
            }
            else if (value_Language == 1028)
            {
                select_all = "全部選中(&A)";
            }
            else
            {
                select_all = "全部选中(&A)";
            }

            // Names here match the per-row menu so both handlers recognize the same commands.
            tmpMenu = new ToolStripMenuItem(select_all);
            tmpMenu.Name = "tsmi_select_all";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Click += event_tsmi_list_click;
            menus.Items.Add(tmpMenu);

            //unselect all
            string unselect_all;
            if (value_Language == 1033)
            {
                unselect_all = "Deselect (&C)";
            }
            else if (value_Language == 1028)
            {
                unselect_all = "取消選中(&C)";
            }
            else
            {
                unselect_all = "取消选中(&C)";
            }

            tmpMenu = new ToolStripMenuItem(unselect_all);
            tmpMenu.Name = "tsmi_unselect_all";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Click += event_tsmi_list_click;
            menus.Items.Add(tmpMenu);

            //分割线
            tmpSeparator = new ToolStripSeparator();
            menus.Items.Add(tmpSeparator);


            //刷新列表
            string refresh_list;
            if (value_Language == 1033)
            {
                refresh_list = "Refresh list (multicast)(&M)";
            }
            else if (value_Language == 1028)
            {
                refresh_list = "刷新列表(組播)(&M)";
            }
            else
            {
                refresh_list = "刷新列表(组播)(&M)";
            }

            tmpMenu = new ToolStripMenuItem(refresh_list);
            tmpMenu.Name = "tsmi_refresh_list";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            tmpMenu.Click += event_tsmi_list_click;
            menus.Items.Add(tmpMenu);

            //以单播方式搜索
            string search_sb_list;
            if (value_Language == 1033)
            {
                search_sb_list = "Unicast search (&S)";
            }
            else if (value_Language == 1028)
            {
                search_sb_list = "單播搜索(&S)";
            }
            else
            {
                search_sb_list = "单播搜索(&S)";
            }
            tmpMenu = new ToolStripMenuItem(search_sb_list);
            tmpMenu.Name = "tsmi_search_sb_list";
            tmpMenu.BackColor = Color.WhiteSmoke;
            tmpMenu.Font = font;
            // The unicast-search item is routed to the per-row handler, which has the branch for
            // tsmi_search_sb_list; the list handler does not test that Name.
            tmpMenu.Click += event_tsmi_item_click;
            menus.Items.Add(tmpMenu);


            // A new menu is built on every right press, so the previously attached one is disposed
            // before being replaced.
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Dispose();
            }
            ContextMenuStrip = menus;
        }

        /// <summary>
        /// Sets Checked on every row to the given value, inside a delegate passed to
        /// MyInvoker.InvokeHandler together with this control.
        /// </summary>
        private void SetListViewItemsSelectStatus(bool isSelected)
        {
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate ()
            {
                foreach (ListViewItem item in Items)
                {
                    item.Checked = isSelected;
                }
            }));
        }

        /// <summary>
        /// A null item is ignored. Only the sub-items present at call time are coloured, which is
        /// why AddDeviceItem calls this after adding all eleven.
        /// </summary>
        public void SetBackColorByLine(ListViewItem item, Color clr)
        {
            if (item == null)
            {
                return;
            }
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate ()
            {
                item.BackColor = clr;
                foreach (ListViewItem.ListViewSubItem itm in item.SubItems)
                {
                    itm.BackColor = clr;
                }
            }));
        }

        /// <summary>
        /// Returns true when every character is a digit or a dot, so "12.5" and "1.2.3" both pass
        /// and "1e5" fails; an empty string passes because the loop never runs, and a null string
        /// throws when enumerated.
        /// </summary>
        private bool IsFloatNumber(string s)
        {
            foreach (char c in s)
            {
                if (_number_string.IndexOf(c) == -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Paints a progress bar inside a cell rectangle: fills a width proportional to percent in
        /// the success or fail colour, outlines the cell in royal blue and centres the percentage
        /// text over it.
        /// </summary>
        private void DrawProgress(Rectangle rect, float percent, Graphics g, EM_UPGRADE_STATUS result)
        {
            // Cells two pixels or less in either dimension are skipped, since the 1-pixel inset
            // and 3-pixel trim below would leave nothing to draw.
            if (rect.Height <= 2 || rect.Width <= 2)
            {
                return;
            }

            // Rectangles that fail these position tests against the control's Height, Left and
            // Width are not drawn.
            if (rect.Top <= 0 || rect.Top >= Height || rect.Left <= Left || rect.Left >= Width)
            {
                return;
            }

            // Example: a 100-pixel-wide cell at percent 0.5 gives count 50, so the filled bar
            // below is 47 pixels wide after the trim.
            int count = (int)(rect.Width * percent);

            Rectangle rect_progress = new Rectangle(rect.Left + 1, rect.Top + 1, count - 3, rect.Height - 3);
            // Only the Fail status uses the fail colour; every other status is drawn in the
            // success colour.
            using (Brush brush_s = (result != EM_UPGRADE_STATUS.Fail ? new SolidBrush(_progressSuccessColor) : new SolidBrush(_progressFailColor)))
            {
                g.FillRectangle(brush_s, rect_progress);

                rect_progress = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 3, rect.Height - 3);
                g.DrawRectangle(System.Drawing.Pens.RoyalBlue, rect_progress);
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                rect_progress = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 3, rect.Height - 3);
                using (Brush brush_i = new SolidBrush(_progressTextColor))
                {
                    // Format p1 multiplies by 100 and keeps one decimal, so 0.5 prints as 50.0
                    // with the current culture's percent sign.
                    g.DrawString(percent.ToString("p1"), this.Font, brush_i, rect_progress, strFormat);
                }
            }
        }

        /// <summary>
        /// Appends a row for the device, sorts the list and renumbers it; a null device is ignored.
        /// All of this runs in one delegate handed to MyInvoker.InvokeHandler.
        /// </summary>
        public void AddDeviceItem(Device device)
        {
            if (device == null)
            {
                return;
            }
            MyInvoker.InvokeHandler(this, new MyWindowInvokeHandler(delegate ()
            {
                int item_count = ItemCount;

                // Provisional number, row count plus one; it is overwritten once the list has been
                // sorted.
                ListViewItem item = new ListViewItem((item_count + 1).ToString());
                item.ImageKey = "Select";

                string string_actived;
                string string_deactiv;
                ///激活状态
                if (value_Language == 1033)
                {
                    string_actived = "Actived";
                    string_deactiv = "Inactive";
                }
                else if (value_Language == 1028)
                {
                    string_actived = "已激活";
                    string_deactiv = "未激活";
                }
                else
                {
                    string_actived = "已激活";
                    string_deactiv = "未激活";
                }

                // Activation text appears only for devices of the tested protocol type; every
                // other device gets a slash.
                string activeStr = device._SearchProtocolType == NetClient.NET_SEARCH_PROTOCOL_TYPE.PT_DAHUA ? (device._Activated ? string_actived : string_deactiv) : "/";

                // Sub-items must follow the column order set up in InitializeColumns, because
                // headers and sorting work by position.
                item.SubItems.Add(activeStr);

                ///IP
                item.SubItems.Add(device._Ipv4);

                ///设备类型
                item.SubItems.Add(device._DeviceType);

                //描述
                item.SubItems.Add(device._Desc);

                //Mac
                item.SubItems.Add(device._MAC);

                //serial number
                item.SubItems.Add(device._SN);

                //soft version
                item.SubItems.Add(device._SoftwareVersion);

                string string_open;
                string string_notopen;
                if (value_Language == 1033)
                {
                    string_open = "Open";
                    string_notopen = "Not Open";
                }
                else if (value_Language == 1028)
                {
                    string_open = "開啟";
                    string_notopen = "未開啟";
                }
                else
                {
                    string_open = "开启";
                    string_notopen = "未开启";
                }
                //dhcp enable
                string tmpStr_dhcp = device._DhcpEnable ? string_open : string_notopen;
                item.SubItems.Add(tmpStr_dhcp);

                //dts port
                item.SubItems.Add(device._DtsPort.ToString());

                //http port
                item.SubItems.Add(device._HttpPort.ToString());


                // Uses the same protocol test as the activation column: matched devices get the
                // transparent background, the others the faint gray.
                Color tmpColor = device._SearchProtocolType == NetClient.NET_SEARCH_PROTOCOL_TYPE.PT_DAHUA ? _enableColor : _disableColor;
                // Coloured before Items.Add but after all eleven sub-items exist, so each of them
                // receives the colour.
                SetBackColorByLine(item, tmpColor);

                // The context menus and their handlers read this Device back from the row.
                item.Tag = device;

                Items.Add(item);

                // Sorting uses the comparer created with column 2, the IP column, in ascending
                // order.
                Sort();

                // Renumbers every row in display order. Example: with rows 1 and 2 present, a new
                // device that sorts first ends up as 1 and the others shift to 2 and 3.
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].SubItems[0].Text = (i + 1).ToString();
                }

            }));
        }

        public void SetUpgradeProgress(int index, float pos)
        {
            if (index >= 0 && index < ItemCount)
            {
                int column = _progressIndex;
            }
        }

        public void SetUpgradeResult(int index, string result)
        {
            if (index >= 0)
            {
                int column = index;
            }
        }

        public void SetUpgradeResultDesc(int index, string desc)
        {
            if (index >= 0)
            {
                int column = index;
            }
        }

        /// <summary>
        /// Headers use the system's default drawing even though the rest of the control is
        /// owner-drawn.
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        /// <summary>
        /// Raises DrawItem as ListView normally does; the cell content is painted in OnDrawSubItem.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Every column except ProgressIndex gets default drawing, which with ProgressIndex at -1
        /// means all of them. A cell in that column would get neither default drawing nor the
        /// DrawSubItem event, since base is not called.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex != ProgressIndex)
            {
                e.DrawDefault = true;
                base.OnDrawSubItem(e);
            }
        }


        /********************** events ******************/

        private void event_this_mouse_down(object sender, MouseEventArgs e)
        {
            // The context menu is rebuilt on the right press itself, so the menu that opens
            // matches what lies under the cursor: the list menu over empty space, the device menu
            // over a row.
            if (e.Button == MouseButtons.Right)
            {
                ListViewHitTestInfo test = HitTest(e.X, e.Y);
                if (test == null || test.Item == null)
                {
                    //显示列表的右键菜单
                    SetListContextMenuStrip();
                    return;
                }
                //显示设备右键菜单
                SetDeviceItemContextMenuStrip(test.Item);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left press on a row calls the external handler with the hit item as sender;
                // presses over empty space are ignored.
                ListViewHitTestInfo test = HitTest(e.X, e.Y);
                if (test != null && test.Item != null && _extra_mouse_left_down != null)
                {
                    _extra_mouse_left_down(test.Item, e);
                }
            }
        }

        /// <summary>
        /// Dispatches per-device menu clicks by item Name. The ping and web actions read the row
        /// from the menu item's Tag and its Device from the row's Tag, returning quietly if either
        /// is missing.
        /// </summary>
        private void event_tsmi_item_click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            // Names are compared exactly, so a menu item whose Name matches no branch does nothing
            // when clicked.
            if (menuItem.Name == "tsmi_select_all")
            {
                SetListViewItemsSelectStatus(true);
            }
            else if (menuItem.Name == "tsmi_unselect_all")
            {
                SetListViewItemsSelectStatus(false);
            }
            else if (menuItem.Name == "tsmi_refresh_list")
            {
                // Refresh and unicast search are handed to the sub-window; the clicked row plays
                // no part in them.
                _subWindow.RefreshDevices();
            }
            else if (menuItem.Name == "tsmi_search_sb_list")
            {
                _SubWindow.SearchDeviceByIps();
            }
            else if (menuItem.Name == "tsmi_ping_test")
            {
                // Tag was set to the row when the menu was built, so the action targets the row
                // that was right-clicked, not the current selection.
                ListViewItem item = menuItem.Tag as ListViewItem;
                if (item == null)
                {
                    return;
                }
                Device dev = item.Tag as Device;
                if (dev == null)
                {
                    return;
                }
                dev.PingTest(true);
            }
            else if (menuItem.Name == "tsmi_go_web")
            {
                ListViewItem item = menuItem.Tag as ListViewItem;
                if (item == null)
                {
                    return;
                }
                Device dev = item.Tag as Device;
                if (dev == null)
                {
                    return;
                }
                dev.GoWeb();
            }
        }

        /// <summary>
        /// Handles the list-wide menu, whose items have no Tag; only select, deselect and refresh
        /// are acted on here.
        /// </summary>
        private void event_tsmi_list_click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            if (menuItem.Name == "tsmi_select_all")
            {
                SetListViewItemsSelectStatus(true);
            }
            else if (menuItem.Name == "tsmi_unselect_all")
            {
                SetListViewItemsSelectStatus(false);
            }
            else if (menuItem.Name == "tsmi_refresh_list")
            {
                _subWindow.RefreshDevices();
            }
        }
    }
}
