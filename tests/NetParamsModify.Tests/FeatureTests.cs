using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using MINENEX.Tools.NetParamsModify;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Tools.NetParamsModify.Windows;
using MINENEX.Window.Control;
using MINENEX.Window.UI.Docking;
using Xunit;

/// <summary>每项功能一个测试，全部经 Program 启动的主窗口与设备窗口，像用户那样操作</summary>
public class FeatureTests
{
    /// <summary>
    /// Looks up key in the device window's resources and formats it with args.
    /// </summary>
    public static string R(string key, params object[] args) => string.Format(new ResourceManager(typeof(ALWindow)).GetString(key), args);

    [Fact]
    public void Start_DocksTheDeviceTabListingTheTable()
    {
        using (var app = new App())
        {
            Assert.IsType<DockPanel>(app.Ui(() => app.AL.Parent));
            Assert.True(app.Ui(() => app.Main.Visible && app.AL.Visible));
            string[][] rows = app.Rows;
            Assert.Equal(new[] { "127.0.0.11", "127.0.0.12", "127.0.0.13", "127.0.0.14" }, rows.Select(r => r[2]));
            // The first row is fully checked; column 1 is the activation state, and the last two
            // devices show "/" there.
            Assert.Equal(new[] { "1", "已激活", "127.0.0.11", "IPC", "200万像素网络枪型摄像机", "02:00:7f:00:00:0b", "SN2019110001", "V1.2.0.20191120", "未开启", "9000", "80" }, rows[0]);
            Assert.Equal(new[] { "未激活", "/", "/" }, rows.Skip(1).Select(r => r[1]));
        }
    }

    [Fact]
    public void SplashCloseAsksWhetherToExit()
    {
        // Not waiting leaves the splash form open for the test to close.
        using (var app = new App(wait: false))
        {
            FrmLoad splash = app.Dialog<FrmLoad>();
            app.Click(splash.Controls.Find("pictureBox_close", true)[0]);
            // Answering no to the exit question lets loading finish and the main window appear.
            Assert.Equal(new ResourceManager(typeof(MainWindow)).GetString("String1"), app.Answer("button_cancel"));
            App.Until(() => app.Rows.Length == 4 && app.Ui(() => app.Main.Visible));
        }
    }

    [Fact]
    public void BroadcastSearchFromStatusMenuContextMenuAndTimer()
    {
        using (var app = new App())
        {
            Action<int> add = n => File.AppendAllText(app.Table, $"1|1|IPC|IPC|SN{n}|V1|02:00:7f:00:01:0{n}|127.0.0.{n}|255.0.0.0|127.0.0.1|0|9000|80|eth0|\n");
            add(5);
            app.Click(app.Menu("toolStripMenuItem_refresh_list"));
            App.Until(() => app.Rows.Length == 5);
            add(4);
            app.ContextMenu(null, "tsmi_refresh_list");
            App.Until(() => app.Rows.Length == 6);
            add(3);
            // A shorter interval lets the periodic search pick up device 3 within Until's timeout.
            app.Ui(() => app.Timer.Interval = 200);
            string[][] rows = null;
            App.Until(() => (rows = app.Rows).Length == 7);
            // Substring(8) removes "127.0.0.", leaving the last octet; the rows come out in
            // numeric address order and are renumbered 1 to 7.
            Assert.Equal(new[] { "3", "4", "5", "11", "12", "13", "14" }, rows.Select(r => r[2].Substring(8)));
            Assert.Equal(Enumerable.Range(1, 7).Select(i => i.ToString()), rows.Select(r => r[0]));
        }
    }

    [Fact]
    public void UnicastSearchOfOneAddressAndOfARange()
    {
        using (var app = new App())
        {
            // Clearing first means that only unicast results appear in the list.
            app.Click(app.Menu("toolStripMenuItem_clear_list"));
            App.Until(() => app.Rows.Length == 0);
            app.ContextMenu(null, "tsmi_search_sb_list");
            FrmAddDevice dlg = app.Dialog<FrmAddDevice>();
            dlg.Invoke(new Action(() => app.Find<IPCtrl>("ipCtrl_single", dlg).IPv4 = "127.0.0.12"));
            app.Click(app.Find<Button>("button_ok", dlg));
            App.Until(() => app.Rows.Select(r => r[2]).SequenceEqual(new[] { "127.0.0.12" }));
            // Log lines carry a prefix, so only their endings are compared with the resource
            // texts.
            App.Until(() => app.Info.Any(l => l.EndsWith(R("String18", "", "127.0.0.12"))));
            Assert.Contains(app.Info, l => l.EndsWith(R("String16", "", "127.0.0.12")));

            app.ContextMenu("127.0.0.12", "tsmi_search_sb_list");
            dlg = app.Dialog<FrmAddDevice>();
            dlg.Invoke(new Action(() =>
            {
                app.Find<RadioButton>("radioButton_multi", dlg).Checked = true;
                app.Find<IPCtrl>("ipCtrl_begin", dlg).IPv4 = "127.0.0.10";
                app.Find<IPCtrl>("ipCtrl_end", dlg).IPv4 = "127.0.0.13";
            }));
            app.Click(app.Find<Button>("button_ok", dlg));
            // The range 10 to 13 yields 11, 12 and 13; 10 is not in the table.
            App.Until(() => app.Rows.Length == 3 && app.Info.Any(l => l.EndsWith(R("String19", ""))));
            Assert.Equal(new[] { "11", "12", "13" }, app.Rows.Select(r => r[2].Substring(8)));
        }
    }

    [Fact]
    public void ActivatesCheckedInactiveDevicesAndSkipsOthers()
    {
        using (var app = new App())
        {
            // Both password boxes get the same value.
            app.Ui(() => app.Find<TextBox>("textBox_jh_pswd1").Text = app.Find<TextBox>("textBox_jh_pswd2").Text = "Admin@5678");
            app.Check("127.0.0.11", "127.0.0.12", "127.0.0.13");
            app.Click(app.Find<Button>("styleButton_jh_start"));
            App.Until(() => app.Rows.Select(r => r[1]).SequenceEqual(new[] { "已激活", "已激活", "/", "/" }));
            string[] info = app.Info;
            Assert.Contains(info, l => l.EndsWith(R("String3", "127.0.0.11", "02:00:7f:00:00:0b")));
            Assert.Contains(info, l => l.EndsWith(R("String5", "127.0.0.12", "02:00:7f:00:00:0c")));
            Assert.Contains(info, l => l.EndsWith(R("String2", "127.0.0.13", "02:00:7f:00:00:0d")));
            // The activation password is written as the last field of 12's table line.
            Assert.EndsWith("|1|IPC|400万像素网络半球摄像机|SN2019120002|V1.2.0.20191205|02:00:7f:00:00:0c|127.0.0.12|255.0.0.0|127.0.0.1|0|9000|80|eth0|Admin@5678",
                File.ReadAllLines(app.Table).Single(l => l.Contains("127.0.0.12")));
        }
    }

    [Fact]
    public void OptionsCapTheNextSearchAndPassTheLocalAddress()
    {
        using (var app = new App())
        {
            app.Click(app.Menu("toolStripMenuItem_search_count"));
            FrmOption dlg = app.Dialog<FrmOption>();
            string local = (string)dlg.Invoke(new Func<string>(() =>
            {
                app.Find<NumericUpDown>("numericUpDown_maxip", dlg).Value = 2;
                ComboBox ip = app.Find<ComboBox>("comboBox_ip", dlg);
                // The last local address is picked; an empty entry is logged as "-".
                ip.SelectedIndex = ip.Items.Count - 1;
                return (string)ip.SelectedItem;
            }));
            app.Click(app.Find<Button>("button_ok", dlg));
            App.Until(() => !App.Forms<FrmOption>().Any());
            // Emptying the log ensures that only the next search's call can match.
            File.WriteAllText(app.Log, "");
            app.Click(app.Menu("toolStripMenuItem_refresh_list"));
            App.Until(() => File.ReadAllText(app.Log).Contains("Net_StartSearchDevices " + (local == "" ? "-" : local)));
            App.Until(() => app.Rows.Length == 2);
            // The pause shows that no rows arrive beyond the cap of 2.
            System.Threading.Thread.Sleep(500);
            Assert.Equal(2, app.Rows.Length);
        }
    }

    [Fact]
    public void AboutShowsVersionAndDate()
    {
        using (var app = new App())
        {
            app.Click(app.Find<PictureBox>("pictureBox_option", app.Main));
            FrmAbout about = app.Dialog<FrmAbout>();
            Assert.Contains("1.04.2", (string)about.Invoke(new Func<string>(() => app.Find<Label>("label_version", about).Text)));
            Assert.Contains("2020-01-13", (string)about.Invoke(new Func<string>(() => app.Find<Label>("label_time", about).Text)));
            app.Click(app.Find<PictureBox>("pictureBox_close", about));
            App.Until(() => !App.Forms<FrmAbout>().Any());
        }
    }

    [Fact]
    public void HelpOpensTheManualBesideTheProgram()
    {
        // 程序在 Application.StartupPath 找手册；测试进程里那是 xunit 运行器的目录，故临时把随程序输出的手册放过去
        const string name = "设备网络参数修改工具操作手册.docx";
        string manual = Path.Combine(Application.StartupPath, name);
        // copied records whether the test put the manual there, so it is removed only in that
        // case.
        bool copied = !File.Exists(manual);
        if (copied)
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), name), manual);
        try
        {
            using (var app = new App())
            {
                app.Click(app.Find<PictureBox>("pictureBox_help", app.Main));
                // The stub log records the launched program and its argument, the manual's file
                // name.
                App.Until(() => File.ReadAllText(app.Log).Contains("explorer.exe") && File.ReadAllText(app.Log).Contains(name));
            }
        }
        finally
        {
            if (copied)
                File.Delete(manual);
        }
    }

    [Fact]
    public void PingTestAndAccessWebOfARow()
    {
        using (var app = new App())
        {
            app.ContextMenu("127.0.0.11", "tsmi_ping_test");
            // Answer also presses OK, closing the result box.
            Assert.Equal("Ping \"127.0.0.11\" test successful!", app.Answer());
            app.ContextMenu("127.0.0.12", "tsmi_go_web");
            App.Until(() => File.ReadAllText(app.Log).Contains("iexplore.exe 127.0.0.12"));
        }
    }

    [Fact]
    public void SelectAllDeselectClearLogAndList()
    {
        using (var app = new App())
        {
            Func<int> checkedRows = () => app.Ui(() => app.List.CheckedItems.Count);
            app.ContextMenu(null, "tsmi_select_all");
            App.Until(() => checkedRows() == 4);
            // Deselecting also works from a row's context menu.
            app.ContextMenu("127.0.0.13", "tsmi_unselect_all");
            App.Until(() => checkedRows() == 0);
            // A line is added so that clearing has something to remove.
            app.Ui(() => app.Find<ListBox>("listBox_info").Items.Add("x"));
            app.Click(app.Menu("toolStripMenuItem_clear_info"));
            App.Until(() => app.Info.Length == 0);
            app.Click(app.Menu("toolStripMenuItem_clear_list"));
            App.Until(() => app.Rows.Length == 0);
        }
    }

    [Fact]
    public void ClosingAsksNoKeepsYesCloses()
    {
        using (var app = new App())
        {
            PictureBox close = app.Find<PictureBox>("pictureBox_close", app.Main);
            app.Click(close);
            app.Answer("button_cancel");
            // The pause shows that answering no keeps the window open.
            System.Threading.Thread.Sleep(300);
            Assert.True(app.Ui(() => app.Main.Visible));
            // 系统的关闭（Alt+F4）也每次都问
            for (int i = 0; i < 2; i++)
            {
                // Close is called directly, taking the same path as a system close.
                app.Main.BeginInvoke(new Action(app.Main.Close));
                FrmMessage box = app.Dialog<FrmMessage>();
                app.Answer("button_cancel");
                // 消息框在 ShowDialog 返回后才销毁，关闭事件到此处理完
                App.Until(() => box.IsDisposed);
            }
            app.Click(close);
            app.Answer("button_ok");
            App.Until(() => app.Main.IsDisposed);
        }
    }

    [Fact]
    public void NetworkTabModifiesEachCheckedDevice()
    {
        using (var app = new App())
        {
            UC_IPv4Params[] panels = app.NetworkPanels("127.0.0.11", "127.0.0.13");
            app.Ui(() => app.Find<TextBox>("textBox_nm_pswd").Text = "Admin@1234");
            // The shared password is copied into every panel.
            app.Click(app.Find<Button>("styleButton_nm_same_pswd"));
            App.Until(() => app.Ui(() => panels.All(p => p.Password == "Admin@1234")));
            // Only the first panel's mask changes; the modify run then marks 11 green and 13 red.
            app.Ui(() => panels[0].SubMask = "255.255.0.0");
            app.Click(app.Find<Button>("styleButton_nm_start_modify"));
            // String14 is asked after modifying; answering no keeps the panels for the colour
            // checks.
            Assert.Equal(R("String14"), app.Answer("button_cancel"));
            Assert.Equal(new[] { Color.Green, Color.Red }, app.Ui(() => panels.Select(p => p.BackColor).ToArray()));
            Assert.Contains(app.Info, l => l.EndsWith(R("String13", "02:00:7f:00:00:0b")));
            Assert.Contains(app.Info, l => l.EndsWith(R("String10", "02:00:7f:00:00:0d")));
            // The new mask is written into 11's table line.
            Assert.Contains("|127.0.0.11|255.255.0.0|127.0.0.1|0|", File.ReadAllText(app.Table));

            app.Click(app.Find<Button>("styleButton_nm_start_modify"));
            // Answering yes this time clears the panels and the list reloads its four rows.
            app.Answer();
            App.Until(() => app.Ui(() => app.Find<FlowLayoutPanel>("ip_params_container").Controls.Count == 0) && app.Rows.Length == 4);
            app.NetworkPanels("127.0.0.11");
            app.Click(app.Find<Button>("styleButton_nm_clear_uc"));
            // The clear button removes the panels and also unchecks the rows.
            App.Until(() => app.Ui(() => app.Find<FlowLayoutPanel>("ip_params_container").Controls.Count == 0 && app.List.CheckedItems.Count == 0));
        }
    }

    /// <summary>地址检查的消息之后，焦点回到网关框的第一段；改正后的网关通过并写入设备</summary>
    [Fact]
    public void AfterTheGatewayMessageTheBoxTakesTheFocusAndTheCorrectionPasses()
    {
        using (var app = new App())
        {
            UC_IPv4Params panel = app.NetworkPanels("127.0.0.11").Single();
            IPCtrl gateway = app.Find<IPCtrl>("ipCtrl_ipv4_default_gateway", panel);
            Button start = app.Find<Button>("styleButton_nm_start_modify");
            // An empty gateway is left with focus in its box; moving focus to the start button
            // triggers the address check that shows the message.
            app.Ui(() => { panel.Password = "Admin@1234"; gateway.IPv4 = ""; gateway.Select(); });
            app.Main.BeginInvoke(new Action(() => start.Focus()));
            Assert.Equal(new ResourceManager(typeof(UC_IPv4Params)).GetString("String10"), app.Answer());
            // Focus returns to the first TextBox of the gateway control.
            App.Until(() => app.Ui(() => gateway.Controls.OfType<TextBox>().First().Focused));

            // 示例表的设备都在 127.0.0.0/8：同网段的网关只能经面板设置（点击不移动焦点，不再校验）
            app.Ui(() => gateway.IPv4 = "127.0.0.254");
            // The click goes through OnClick and does not move focus, so the corrected gateway is
            // not checked again.
            app.Click(start);
            Assert.Equal(R("String14"), app.Answer("button_cancel"));
            Assert.Equal(Color.Green, app.Ui(() => panel.BackColor));
            // The corrected gateway appears after 11's mask in the table line.
            Assert.Contains("|127.0.0.11|255.0.0.0|127.0.0.254|", File.ReadAllText(app.Table));
        }
    }
}
