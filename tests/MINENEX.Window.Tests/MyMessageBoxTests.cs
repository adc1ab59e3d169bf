/*
 * Tests the message box helper by opening it through Ui.Modal, reading the live form from a timer
 * tick while ShowDialog still blocks, then pressing a button or closing the form so the call
 * returns. The tests check which buttons each layout shows and what each returns, the result when
 * the form is closed without a button, icon visibility, and centring on the screen or on an owner.
 * They also check the size rules for text and images. The non-modal Show is inspected through
 * Application.OpenForms, since it returns at once, and the sizing tests construct FrmMessage
 * directly because its size is already set after construction.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MINENEX.Window.Forms;
using Xunit;

namespace MINENEX.Window.Tests
{
    public class MyMessageBoxTests
    {
        /// <summary>
        /// All three button names are probed on every layout; a layout hides the ones it does not
        /// use, so only the visible buttons count.
        /// </summary>
        private static readonly string[] Buttons = { "button_1", "button_2", "button_3" };

        [Theory]
        [InlineData(MsgButton.OK, "确定(&O)", "button_1", DialogResult.OK)]
        [InlineData(MsgButton.OKCancel, "确定(&O)|取消(&C)", "button_1", DialogResult.OK)]
        [InlineData(MsgButton.OKCancel, "确定(&O)|取消(&C)", "button_2", DialogResult.Cancel)]
        [InlineData(MsgButton.YesNo, "是(&Y)|否(&N)", "button_1", DialogResult.Yes)]
        [InlineData(MsgButton.YesNo, "是(&Y)|否(&N)", "button_2", DialogResult.No)]
        [InlineData(MsgButton.YesNoRetry, "是(&Y)|否(&N)|重试(&R)", "button_1", DialogResult.Yes)]
        [InlineData(MsgButton.YesNoRetry, "是(&Y)|否(&N)|重试(&R)", "button_2", DialogResult.No)]
        [InlineData(MsgButton.YesNoRetry, "是(&Y)|否(&N)|重试(&R)", "button_3", DialogResult.Retry)]
        public void ShowDialog_ShowsTextCaptionAndButtons_AndReturnsThePressedOne(MsgButton set, string labels, string pressed, DialogResult expected)
        {
            // These are filled in by the callback, which runs on a timer tick inside ShowDialog,
            // and are asserted only after Modal has returned.
            string text = null, caption = null, shown = null;
            DialogResult result = Ui.Modal<FrmMessage>(() => MyMessageBox.ShowDialog("设备已断开", "提示", set, MsgType.Info), f =>
            {
                text = Ui.Find<Label>(f, "label_info").Text;
                caption = f.Title;
                // For YesNo, button_3 is hidden, so the joined labels are the Yes and No texts
                // with a single separator between them.
                shown = string.Join("|", Buttons.Select(n => Ui.Find<Button>(f, n)).Where(b => b.Visible).Select(b => b.Text));
                // Clicking is what ends ShowDialog; the button's DialogResult becomes the value
                // Modal returns.
                Ui.Find<Button>(f, pressed).PerformClick();
            });
            // Comparing one tuple reports all four values together when any of them differs.
            Assert.Equal(("设备已断开", "提示", labels, expected), (text, caption, shown, result));
        }

        [Fact]
        public void Show_ReturnsAtOnce_CentresOnTheScreen_AndClosesOnItsButton()
        {
            MyMessageBox.Show("已保存", "提示", MsgButton.OKCancel, MsgType.Warn);
            // Single also fails if an earlier test left a FrmMessage open.
            FrmMessage f = Application.OpenForms.OfType<FrmMessage>().Single();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Assert.True(f.Visible);
            // Only the working area's width and height are used, not its offset: a 1920×1040 area
            // and a 300×160 form give (810, 440).
            Assert.Equal(new Point(area.Width / 2 - f.Width / 2, area.Height / 2 - f.Height / 2), f.Location);

            Ui.Find<Button>(f, "button_2").PerformClick();
            Assert.Equal(DialogResult.Cancel, f.DialogResult);
            // The click both sets DialogResult and closes the non-modal form, removing it from
            // OpenForms.
            Assert.Empty(Application.OpenForms.OfType<FrmMessage>());
        }

        [Fact]
        public void ShowDialogWithOwner_CentresOnTheOwner()
        {
            // Manual start position makes the owner really sit at (100, 80), which the expected
            // centre relies on.
            using (Form owner = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 80), Size = new Size(600, 400) })
            {
                owner.Show();
                Point location = Point.Empty, expected = Point.Empty;
                DialogResult result = Ui.Modal<FrmMessage>(() => MyMessageBox.ShowDialog(owner, "是否覆盖？", "询问", MsgButton.YesNo, MsgType.Warn), f =>
                {
                    location = f.Location;
                    // For a 600×400 owner at (100, 80) and a 300×160 box, the expected point is
                    // (100 + 300 − 150, 80 + 200 − 80) = (250, 200).
                    expected = new Point(owner.Left + owner.Width / 2 - f.Width / 2, owner.Top + owner.Height / 2 - f.Height / 2);
                    Ui.Find<Button>(f, "button_2").PerformClick();
                });
                Assert.Equal(expected, location);
                Assert.Equal(DialogResult.No, result);
            }
        }

        /// <summary>
        /// 不经按钮关闭（如 Alt+F4）时返回构造函数定下的默认结果
        /// </summary>
        [Theory]
        [InlineData(MsgButton.OK, DialogResult.Cancel)]
        [InlineData(MsgButton.OKCancel, DialogResult.Cancel)]
        [InlineData(MsgButton.YesNo, DialogResult.No)]
        [InlineData(MsgButton.YesNoRetry, DialogResult.No)]
        public void ClosingWithoutAButton_ReturnsTheLayoutsDefault(MsgButton set, DialogResult expected)
        {
            // Close keeps the result preset by the constructor, so even the OK-only layout returns
            // Cancel.
            Assert.Equal(expected, Ui.Modal<FrmMessage>(() => MyMessageBox.ShowDialog("文本", "标题", set, MsgType.Info), f => f.Close()));
        }

        [Theory]
        [InlineData(MsgType.Info, true)]
        [InlineData(MsgType.Warn, true)]
        [InlineData(MsgType.Error, true)]
        [InlineData(MsgType.None, false)]
        public void Icon_ShowsForInfoWarnAndError_AndHidesForNone(MsgType type, bool visible)
        {
            // Starting from the opposite value keeps the test from passing if the callback never
            // runs.
            bool shown = !visible;
            Ui.Modal<FrmMessage>(() => MyMessageBox.ShowDialog("文本", "标题", MsgButton.OK, type), f =>
            {
                shown = Ui.Find<PictureBox>(f, "picIcon").Visible;
                Ui.Find<Button>(f, "button_1").PerformClick();
            });
            Assert.Equal(visible, shown);
        }

        /// <summary>
        /// 宽 = 最长行的单位数 × 10 + 图标宽 + 40（ASCII 1 单位，其余 1.5，取整）；高 = 120 + 非空行数 × 20
        /// </summary>
        [Theory]
        [InlineData("ab中\r\n\r\n0123456789012345678901234567890123456789\r\n短", 40, 3)]
        [InlineData("中文中文中文中文中文中文中文中文中文中文中文中文中文中文中文中", 46, 1)]
        public void Size_FollowsTheLongestLineAndTheLineCount(string text, int units, int lines)
        {
            Size size = Size.Empty;
            int iconWidth = 0;
            Ui.Modal<FrmMessage>(() => MyMessageBox.ShowDialog(text, "标题"), f =>
            {
                size = f.Size;
                iconWidth = Ui.Find<PictureBox>(f, "picIcon").Width;
                f.Close();
            });
            // First row: the longest line is the 40 digits (40 units), and the blank line is not
            // counted, so width = 400 + icon + 40 and height = 120 + 60. Second row: 31 CJK
            // characters × 1.5 = 46.5, taken as 46.
            Assert.Equal(new Size(10 * units + iconWidth + 40, 120 + 20 * lines), size);
        }

        [Fact]
        public void ShortText_WidensTheFormToItsButtonRow()
        {
            // The constructor sets the size, so these forms are measured without being shown.
            using (FrmMessage ok = new FrmMessage("Hi", "", MsgButton.OK, MsgType.Info))
            using (FrmMessage yesNo = new FrmMessage("Hi", "", MsgButton.YesNo, MsgType.Info))
            {
                int icon = Ui.Find<PictureBox>(ok, "picIcon").Width, button = Ui.Find<Button>(ok, "button_1").Width;
                Assert.Equal(button + icon + 40, ok.Width);
                // "Hi" is only 20 px wide, so the button row decides the width; each extra button
                // adds its own width plus 20.
                Assert.Equal(2 * button + icon + 60, yesNo.Width);
            }
        }

        [Fact]
        public void ImageOverload_ShowsThePictureAboveTextAndIcon()
        {
            Rectangle picture = Rectangle.Empty;
            int labelTop = 0, iconTop = 0;
            Size size = Size.Empty;
            // A 400×100 bitmap is drawn 400×300, because the height is always three quarters of
            // the width whatever the bitmap's shape.
            DialogResult result = Ui.Modal<FrmMessage>(() => MyMessageBox.ShowDialog("图片说明", "图片", new Bitmap(400, 100), MsgButton.OK, MsgType.Info), f =>
            {
                picture = Ui.Find<PictureBox>(f, "picImage").Bounds;
                labelTop = Ui.Find<Label>(f, "label_info").Top;
                iconTop = Ui.Find<PictureBox>(f, "picIcon").Top;
                size = f.Size;
                Ui.Find<Button>(f, "button_1").PerformClick();
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new Size(400, 300), picture.Size);
            // Width is the picture plus 20; height is 120, plus 20 for the one text line, plus the
            // 300-pixel picture, plus 20.
            Assert.Equal(new Size(420, 120 + 20 + 300 + 20), size);
            Assert.True(labelTop > picture.Bottom && iconTop > picture.Bottom);
        }

        /// <summary>
        /// 图比窗体窄：按原宽绘制；宽于窗体且不超过 800：窗体宽 = 图宽 + 20；超过 800：窗体宽 800，图宽 780。图高总是图宽的 3/4。
        /// </summary>
        [Theory]
        [InlineData(300, 300, 0)]
        [InlineData(700, 700, 720)]
        [InlineData(1000, 780, 800)]
        public void Image_IsFittedToTheFormWidth(int imageWidth, int drawnWidth, int formWidth)
        {
            // Fifty ASCII characters give 50 units, so the plain form is 500 + icon + 40 wide; the
            // image widths are chosen below, above, and far above that width.
            string text = new string('a', 50);
            using (FrmMessage plain = new FrmMessage(text, "", MsgButton.OK, MsgType.Info))
            using (FrmMessage f = new FrmMessage(text, "", new Bitmap(imageWidth, 50), MsgButton.OK, MsgType.Info))
            {
                Assert.Equal(new Size(drawnWidth, drawnWidth * 3 / 4), Ui.Find<PictureBox>(f, "picImage").Size);
                // A formWidth of 0 marks the case where the image fits and the form keeps its
                // text-only width; a 1000-wide image is drawn 780×585 in an 800-wide form.
                Assert.Equal(formWidth == 0 ? plain.Width : formWidth, f.Width);
            }
        }
    }
}
