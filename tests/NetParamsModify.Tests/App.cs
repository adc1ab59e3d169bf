/*
 * Runs the tool's Program.Main through reflection on a background STA thread. Environment
 * variables point it at temporary copies of the device table and the stub log, and the constructor
 * then waits until the main window exists. Tests read controls through Invoke, click through
 * BeginInvoke so that handlers may open modal boxes, poll with Until, and answer FrmMessage boxes.
 * Dispose closes the extra forms, stops searching and the timer, disposes the main window, waits
 * for the UI thread to end, and then deletes both temporary files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MINENEX.Tools.NetParamsModify;
using MINENEX.Tools.NetParamsModify.Components;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Tools.NetParamsModify.Windows;
using Xunit;

/// <summary>
/// 像 Program 那样在一个 STA 线程上启动程序（设备表与替身日志各用一份临时副本）；测试线程经 Invoke 读控件，
/// 经 BeginInvoke 点按钮与菜单，并应答弹出的 FrmMessage。
/// </summary>
sealed class App : IDisposable
{
    /// <summary>
    /// Includes Static, because the cached window field, the entry method and the base-class timer
    /// are reached with this one set of flags.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    public readonly string Table = Path.GetTempFileName(), Log = Path.GetTempFileName();
    public MainWindow Main;
    public ALWindow AL;
    readonly Thread ui;
    /// <summary>
    /// An answered box stays visible until its ShowDialog returns; remembering it keeps Dialog from
    /// returning the same box again.
    /// </summary>
    readonly HashSet<Form> answered = new HashSet<Form>();

    public App(bool wait = true)
    {
        // Tests append to and rewrite the table, so each run gets a fresh copy of the shipped one.
        File.Copy(Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "netmanager-devices.txt"), Table, true);
        Environment.SetEnvironmentVariable("NETMANAGER_DEVICES", Table);
        Environment.SetEnvironmentVariable("MINENEX_STUB_LOG", Log);
        FieldInfo main = typeof(WindowFactory).GetField("_mainWindow", Any);
        // Clearing the static cache makes the wait below see this run's main window, not one left
        // from an earlier test.
        main.SetValue(null, null);
        MethodInfo entry = typeof(WindowFactory).Assembly.GetType("MINENEX.Tools.NetParamsModify.Program").GetMethod("Main", Any);
        // As a background thread it cannot keep the test process alive if the program hangs.
        ui = new Thread(() => entry.Invoke(null, null)) { IsBackground = true };
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        // Invoke needs a created handle, so both conditions must hold before any Ui call.
        Until(() => (Main = main.GetValue(null) as MainWindow) != null && Main.IsHandleCreated);
        AL = (ALWindow)Main._NativeWindow;
        if (wait)
            Until(() => Rows.Length == 4 && !Forms<FrmLoad>().Any());
    }

    public static void Until(Func<bool> done, int ms = 15000)
    {
        // Polls every 30 ms and fails with "timed out" once the deadline passes.
        for (DateTime end = DateTime.Now.AddMilliseconds(ms); !Try(done); Thread.Sleep(30))
            Assert.True(DateTime.Now < end, "timed out");
    }

    /// <summary>
    /// Invoke on a control whose handle does not yet exist throws InvalidOperationException;
    /// treating that as "not yet" lets Until keep polling.
    /// </summary>
    static bool Try(Func<bool> f) { try { return f(); } catch (InvalidOperationException) { return false; } }

    public T Ui<T>(Func<T> f) => (T)Main.Invoke(f);
    public void Ui(Action a) => Main.Invoke(a);
    /// <summary>点击后不等待：处理函数可能弹出模态框</summary>
    public void Click(Control c) => Main.BeginInvoke(new Action(() => Raise(c, "OnClick", EventArgs.Empty)));
    public void Click(ToolStripItem item) => Main.BeginInvoke(new Action(item.PerformClick));
    /// <summary>
    /// The method is matched on the exact runtime type of e, for example MouseEventArgs for
    /// OnMouseDown.
    /// </summary>
    public static void Raise(object target, string method, EventArgs e) => target.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });

    /// <summary>
    /// Single requires the name to be unique under root, which defaults to the device window.
    /// </summary>
    public T Find<T>(string name, Control root = null) where T : Control => (T)(root ?? AL).Controls.Find(name, true).Single();
    public System.Windows.Forms.Timer Timer => (System.Windows.Forms.Timer)typeof(SubBaseWindow).GetField("_timer", Any).GetValue(AL);
    public DeviceListView List => Find<DeviceListView>("deviceListView");
    /// <summary>
    /// Each row becomes its sub-item texts; column 2 holds the IP address that the other helpers
    /// match on.
    /// </summary>
    public string[][] Rows => Ui(() => List.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray());
    public string[] Info => Ui(() => Find<ListBox>("listBox_info").Items.Cast<string>().ToArray());
    public string Status => Ui(() => Find<StatusStrip>("statusStrip").Items["label_info"].Text);
    public ToolStripItem Menu(string name) => ((ToolStripDropDownItem)Find<StatusStrip>("statusStrip").Items["toolStripDropDownButton_option"]).DropDownItems[name];

    /// <summary>右键设备列表（ip 为空时点在空白处），再点菜单项</summary>
    public void ContextMenu(string ip, string item)
    {
        Ui(() =>
        {
            ListViewItem row = List.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[2].Text == ip);
            // With no matching row, the click goes 5 px in from the list's bottom-left corner;
            // otherwise it lands 2 px inside the row's IP cell.
            var p = row == null ? new System.Drawing.Point(5, List.Height - 5) : row.SubItems[2].Bounds.Location;
            Raise(List, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, p.X + 2, p.Y + 2, 0));
        });
        // The mouse-down has already run through Invoke, so the menu item is clicked only after
        // the right-click has been handled.
        Click(List.ContextMenuStrip.Items[item]);
    }

    public void Check(params string[] ips) => Ui(() =>
    {
        foreach (ListViewItem i in List.Items)
            if (ips.Contains(i.SubItems[2].Text)) i.Checked = true;
    });

    /// <summary>切到网络参数页，勾选设备，返回加出的参数面板</summary>
    public UC_IPv4Params[] NetworkPanels(params string[] ips)
    {
        // Index 1 is the network parameter tab; its panels appear as rows are checked.
        Ui(() => Find<TabControl>("tabControl_params").SelectedIndex = 1);
        Check(ips);
        return Ui(() => Find<FlowLayoutPanel>("ip_params_container").Controls.Cast<UC_IPv4Params>().ToArray());
    }

    /// <summary>
    /// ToArray copies OpenForms first, because the UI thread may change it during enumeration;
    /// hidden forms are left out.
    /// </summary>
    public static IEnumerable<T> Forms<T>() where T : Form => Application.OpenForms.Cast<Form>().ToArray().OfType<T>().Where(f => f.Visible);

    public T Dialog<T>() where T : Form
    {
        T f = null;
        Until(() => (f = Forms<T>().FirstOrDefault(x => !answered.Contains(x))) != null);
        return f;
    }

    /// <summary>等下一个消息框，返回它的文字并点 button（button_ok 为确定/是，button_cancel 为否）</summary>
    public string Answer(string button = "button_ok")
    {
        FrmMessage f = Dialog<FrmMessage>();
        answered.Add(f);
        // The text is read on the box's own thread, before the click closes it.
        string text = (string)f.Invoke(new Func<string>(() => f.Controls.Find("label_info", true)[0].Text));
        // BeginInvoke returns at once, since the click ends a ShowDialog whose caller may continue
        // with more UI work.
        f.BeginInvoke(new Action(((Button)f.Controls.Find(button, true)[0]).PerformClick));
        return text;
    }

    public void Dispose()
    {
        foreach (Form f in Forms<Form>().Where(f => f != Main && f != AL))
            f.BeginInvoke(new Action(f.Dispose));
        if (!Main.IsDisposed)
        {
            // 先停搜索与定时器，等已在途的回调做完，再销毁主窗口
            Ui(() => { AL.StopSearchDevices(); Timer.Stop(); });
            // 300 ms gives callbacks already queued time to finish.
            Thread.Sleep(300);
            Main.BeginInvoke(new Action(Main.Dispose));
        }
        // Main returns once the main window is disposed; the files are deleted only after the
        // thread has ended.
        Assert.True(ui.Join(10000), "the program did not end");
        File.Delete(Table);
        File.Delete(Log);
    }
}
