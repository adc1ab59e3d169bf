/*
 * Rule tests for the network tool. Three tests open the tool through the App helper, set control
 * text on the UI thread, click a button and compare the answered message with a resource string,
 * then wait for info lines, the operation log or list rows. The activation and network-tab tests
 * show that bad input is refused before any device work starts. They also show that a cancel or
 * stop button, clicked by itself as soon as it becomes enabled, ends the run. One test checks the
 * marshalled size of the parameter struct, and one checks the unicast range rules of the
 * add-device dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MINENEX.LIB.NetLibrary;
using MINENEX.Tools.NetParamsModify;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Window.Control;
using Xunit;
using static FeatureTests;

/// <summary>各功能所依赖的规则与出错分支：激活密码、网络参数页的检查、单播地址段</summary>
public class RuleTests
{
    [Fact]
    public void ActivationChecksPasswordsAndSelectionAndCancelStopsBeforeTheNextDevice()
    {
        using (var app = new App())
        {
            TextBox p1 = app.Find<TextBox>("textBox_jh_pswd1"), p2 = app.Find<TextBox>("textBox_jh_pswd2");
            Button start = app.Find<Button>("styleButton_jh_start"), cancel = app.Find<Button>("styleButton_jh_cancel");
            // Fills both password boxes, clicks start and requires the answered message to be the
            // resource named by key; the button is clicked each time, so every case must be
            // refused before any device work.
            Action<string, string, string> expect = (a, b, key) =>
            {
                app.Ui(() => { p1.Text = a; p2.Text = b; });
                app.Click(start);
                Assert.Equal(R(key), app.Answer());
            };
            // The four pairs are: an empty first box, seven equal characters, two unequal
            // eight-character texts, and two equal eight-character texts; with no device checked
            // yet, even the last pair ends in a message.
            expect("", "Abc@1234", "String22");
            expect("Abc@123", "Abc@123", "String24");
            expect("Abc@1234", "Abc@1235", "String25");
            expect("Abc@1234", "Abc@1234", "String26");
            // Typing a '/' raises a message while the text is being entered, and the box falls
            // back to its previous text, so the character never stays in the box.
            app.Ui(() => p1.Text = "Abc@1234/");
            Assert.Equal(R("String30"), app.Answer());
            Assert.Equal("Abc@1234", app.Ui(() => p1.Text));

            app.Check("127.0.0.12");
            // The handler clicks cancel the moment activation enables it, so the run is stopped
            // right after it begins.
            app.Ui(() => cancel.EnabledChanged += (s, e) => { if (cancel.Enabled) cancel.PerformClick(); });
            app.Click(start);
            App.Until(() => app.Info.Any(l => l.EndsWith(R("String1"))));
            // Two logged searches and four rows mean the list was searched again after the stop,
            // and the second row still shows the device as not activated.
            App.Until(() => File.ReadAllLines(app.Log).Count(l => l.Contains("Net_StartSearchDevices")) == 2 && app.Rows.Length == 4);
            Assert.Equal("未激活", app.Rows[1][1]);
        }
    }

    [Fact]
    public void NetworkTabRefusesDevicesAndChecksPanelsBeforeModifying()
    {
        using (var app = new App())
        {
            // No panel is produced for these two devices, and the status line names the device's
            // IP and MAC with a different resource for each; afterwards nothing in the list stays
            // checked.
            Assert.Empty(app.NetworkPanels("127.0.0.12"));
            Assert.Equal(R("String21", "127.0.0.12", "02:00:7f:00:00:0c"), app.Status);
            Assert.Empty(app.NetworkPanels("127.0.0.14"));
            Assert.Equal(R("String20", "127.0.0.14", "02:00:7f:00:00:0e"), app.Status);
            Assert.Equal(0, app.Ui(() => app.List.CheckedItems.Count));

            UC_IPv4Params panel = app.NetworkPanels("127.0.0.11").Single();
            Button start = app.Find<Button>("styleButton_nm_start_modify"), stop = app.Find<Button>("styleButton_nm_stop_modify");
            // Applies one edit to the panel, clicks start and expects the named message, with the
            // panel left LightGray, so a refused edit never reaches the device.
            Action<Action, string> expect = (change, key) =>
            {
                app.Ui(change);
                app.Click(start);
                Assert.Equal(R(key), app.Answer());
                Assert.Equal(Color.LightGray, app.Ui(() => panel.BackColor));
            };
            expect(() => panel.Password = "", "String27");
            // A password containing ':' gets the same answer as an empty one.
            expect(() => panel.Password = "Admin:1234", "String27");
            expect(() => { panel.Password = "Admin@1234"; panel.IPv4 = ""; }, "String28");
            expect(() => { panel.IPv4 = "127.0.0.11"; panel.DefaultGateway = "10.0.0.1"; }, "String29");

            app.Ui(() => { panel.DefaultGateway = "127.0.0.1"; panel.IPv4 = "127.0.0.99"; });
            app.Click(start);
            App.Until(() => app.Info.Any(l => l.EndsWith(R("String7", "127.0.0.99"))) && app.Ui(() => panel.BackColor) == Color.Red);

            app.Ui(() => { panel.IPv4 = "127.0.0.11"; panel.Password = "Wrong@1234"; });
            app.Click(start);
            // With a wrong password the question is answered through button_cancel, and an info
            // line naming the device's MAC is expected.
            Assert.Equal(R("String14"), app.Answer("button_cancel"));
            Assert.Contains(app.Info, l => l.EndsWith(R("String12", "02:00:7f:00:00:0b")));

            // Stop clicks itself as soon as the run enables it, and the run must then log the
            // String6 line.
            app.Ui(() => stop.EnabledChanged += (s, e) => { if (stop.Enabled) stop.PerformClick(); });
            app.Click(start);
            App.Until(() => app.Info.Any(l => l.EndsWith(R("String6"))));
        }
    }

    /// <summary>STU_NET_PARAM 按值传给设备库：1 字节类型补齐到 4，11 个 int，128 字节保留</summary>
    [Fact]
    public void NetworkParamStructMarshalsItsWholeReservedBlock()
    {
        // 4 + 11 × 4 + 128 = 176 bytes.
        Assert.Equal(4 + 11 * 4 + 128, Marshal.SizeOf(typeof(STU_NET_PARAM)));
    }

    [Fact]
    public void UnicastRangeMustStayInOneSubnetInOrderAndWithin256Addresses()
    {
        using (var app = new App())
        {
            // The expected text is read straight from the dialog's own resources, and all three
            // ranges must give this same text.
            string bad = new ResourceManager(typeof(FrmAddDevice)).GetString("String4");
            app.ContextMenu(null, "tsmi_search_sb_list");
            FrmAddDevice dlg = app.Dialog<FrmAddDevice>();
            Button ok = app.Find<Button>("button_ok", dlg);
            foreach (var range in new[] { "127.0.0.20 127.0.0.10 255.255.255.0", "127.0.0.10 127.0.1.10 255.255.255.0", "127.0.0.1 127.0.1.1 255.255.0.0" })
            {
                string[] r = range.Split(' ');
                dlg.Invoke(new Action(() =>
                {
                    app.Find<RadioButton>("radioButton_multi", dlg).Checked = true;
                    app.Find<IPCtrl>("ipCtrl_begin", dlg).IPv4 = r[0];
                    app.Find<IPCtrl>("ipCtrl_end", dlg).IPv4 = r[1];
                    app.Find<IPCtrl>("ipCtrl_mask", dlg).IPv4 = r[2];
                }));
                app.Click(ok);
                Assert.Equal(bad, app.Answer());
            }
            // After the refusals the dialog stays open; cancelling it leaves the device list at
            // its four rows.
            Assert.True(dlg.Visible);
            app.Click(app.Find<Button>("button_cancel", dlg));
            App.Until(() => !dlg.Visible);
            Assert.Equal(4, app.Rows.Length);
        }
    }
}
