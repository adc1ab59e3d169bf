using System.IO;
using System.Linq;
using System.Windows.Forms;
using MINENEX.Tools.NetParamsModify.Dialogs;
using MINENEX.Window.UI.Docking;
using Xunit;

public class JobTests
{
    [Fact]
    public void Start_DocksTheDeviceTabListingTheTable()
    {
        using (var app = new App())
        {
            Assert.IsType<DockPanel>(app.Ui(() => app.AL.Parent));
            Assert.True(app.Ui(() => app.Main.Visible && app.AL.Visible));
            string[][] rows = app.Rows;
            Assert.Equal(new[] { "127.0.0.11", "127.0.0.12", "127.0.0.13", "127.0.0.14" }, rows.Select(r => r[2]));
            Assert.Equal(new[] { "1", "已激活", "127.0.0.11", "IPC", "200万像素网络枪型摄像机", "02:00:7f:00:00:0b", "SN2019110001", "V1.2.0.20191120", "未开启", "9000", "80" }, rows[0]);
            Assert.Equal(new[] { "未激活", "/", "/" }, rows.Skip(1).Select(r => r[1]));
        }
    }

    [Fact]
    public void Job01_SplashCloseAsksWhetherToExit()
    {
        using (var app = new App(wait: false))
        {
            FrmLoad splash = app.Dialog<FrmLoad>();
            app.Click(splash.Controls.Find("pictureBox_close", true)[0]);
            Assert.Equal("确定要退出设备网络参数修改工具吗？", app.Answer("button_cancel"));
            App.Until(() => app.Rows.Length == 4 && app.Ui(() => app.Main.Visible));
        }
    }
}
