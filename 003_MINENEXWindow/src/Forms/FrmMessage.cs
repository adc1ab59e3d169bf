/*
 * Shows a message box on the custom title bar, with an icon, a text label, up to three buttons
 * and, in the second constructor, an optional picture above the text. The constructors size the
 * form from the text, using its longest line and its line count, then widen it for the chosen
 * buttons and the picture and subscribe the handlers. The label, icon and button layout and the
 * screen position are applied only in the Load handler, after the size is settled. Each button
 * click maps to a DialogResult according to msgBtn and then closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MINENEX.Window.Forms
{
    public partial class FrmMessage : FrmBase
    {
        /// <summary>
        /// msgBtn and msgType are stored by the constructors and read later by SetButton, SetIcon
        /// and the click handler.
        /// </summary>
        private MsgButton msgBtn;
        /// <summary>
        /// This is created only by the image constructor when its image is not null; SetLabel and
        /// SetIcon test it for null to decide whether to shift down.
        /// </summary>
        private System.Windows.Forms.PictureBox picImage;
        private int imageWidth;
        private int imageHeight;
        private MsgType msgType = MsgType.Info;
        /// <summary>
        /// This is the pixel width of one weighted unit from TextLength; a character at or above
        /// code 127 counts 1.5 units, or 15 pixels.
        /// </summary>
        private int perPixel = 10;//每个字符长度10像素
        /// <summary>
        /// 默认构造函数
        /// 提示窗口，滤除换行符，每一行是一个字符串数组，窗口按照最大的字符串数确定弹出窗口的长度
        /// </summary>
        /// <param name="text">窗体文本</param>
        /// <param name="caption">窗体标题</param>
        /// <param name="btn">按钮类型<see cref="btn"/></param>
        /// <param name="controlBox">是否显示关闭按钮</param>
        public FrmMessage(string text, string caption, MsgButton btn, MsgType type, bool controlBox=false)
        {
            // The FrmBase constructor has already run, so the title colors copied to the buttons
            // below are the base defaults of white on gray, and the buttons match the title bar.
            InitializeComponent();

            this.TopMost = true;

            this.Title = caption;
            this.label_info.Text = text;            

            this.msgBtn = btn;
            this.msgType = type;

            // With the default of false the close picture is hidden, so the user dismisses the
            // form through the buttons.
            this.CloseBtnVisible = controlBox;

            // 按钮初始化
            button_1.ForeColor = this.TitleForeColor;
            button_1.BackColor = this.TitleBackColor;

            button_2.ForeColor = this.TitleForeColor;
            button_2.BackColor = this.TitleBackColor;

            button_3.ForeColor = this.TitleForeColor;
            button_3.BackColor = this.TitleBackColor;

            // The text must not be null, because TextLength and GetLines split it directly.
            int textCount = TextLength(text);

            // For the text "Hello" and the 32-pixel icon this gives 10 * 5 + 32 + 40 = 122 pixels.
            this.Width = this.perPixel * textCount + this.picIcon.Width + 40; //左侧余量20宽度
            // 按钮计算
            if (btn == MsgButton.OK)
            {
                // The text-based width is kept if it exceeds button plus icon plus 30; otherwise
                // the width becomes button plus icon plus 40. With the designer sizes, 122 is not
                // above 92 + 32 + 30 = 154, so the width becomes 92 + 32 + 40 = 164.
                this.Width = this.Width > this.button_1.Width + this.picIcon.Width + 30 ? this.Width : this.button_1.Width + this.picIcon.Width + 40;
            }
            else if (btn == MsgButton.OKCancel || btn == MsgButton.YesNo)
            {
                // The same rule applies to two buttons: with the designer sizes the form is at
                // least 92 + 92 + 32 + 60 = 276 pixels wide.
                this.Width = this.Width > this.button_1.Width + this.button_2.Width + this.picIcon.Width + 60 ? this.Width : this.button_1.Width + this.button_2.Width + this.picIcon.Width + 60;
            }
            else if (btn == MsgButton.YesNoRetry)
            {
                // For three buttons, any width at or below 92 * 3 + 32 + 80 = 388 becomes 92 * 3 +
                // 32 + 90 = 398. Any other msgBtn value leaves the text-based width.
                this.Width = this.Width > this.button_1.Width + this.button_2.Width + this.button_3.Width + this.picIcon.Width + 80 ? this.Width : this.button_1.Width + this.button_2.Width + this.button_3.Width + this.picIcon.Width + 90;
            }

            // The base height is 120 plus 20 for each non-empty line, so "a\r\nb" gives 160.
            this.Height = 120;

            // 文本长度统计
            int lines = GetLines(text);
            this.Height += lines * 20;
            // 窗体弹出模式
            DialogResult = msgBtn == MsgButton.YesNo || msgBtn == MsgButton.YesNoRetry ? DialogResult.No : DialogResult.Cancel;
            // 加载事件
            this.Load += new EventHandler(event_this_load);
            // All three buttons share one handler, which tells them apart by sender.
            this.button_1.Click += new System.EventHandler(this.event_button_click);
            this.button_2.Click += new System.EventHandler(this.event_button_click);
            this.button_3.Click += new System.EventHandler(this.event_button_click);
        }
        /// <summary>
        /// 构造函数,默认为消息图标
        /// 提示窗口，滤除换行符，每一行是一个字符串数组，窗口按照最大的字符串数确定弹出窗口的长度
        /// </summary>
        /// <param name="text">窗体文本</param>
        /// <param name="caption">窗体标题</param>
        /// <param name="image">窗体图片</param>
        /// <param name="btn">按钮类型<see cref="btn"/></param>
        /// <param name="controlBox">是否显示关闭按钮</param>
        public FrmMessage(string text, string caption,Image image, MsgButton btn, MsgType type, bool controlBox = false)
        {
            // This repeats the first constructor's setup and sizing, then adjusts the width and
            // height for the optional image before it presets the result and subscribes the
            // handlers.
            InitializeComponent();

            this.TopMost = true;

            this.Title = caption;
            this.label_info.Text = text;     

            this.msgBtn = btn;
            this.msgType = type;

            this.CloseBtnVisible = controlBox;

            // 按钮初始化
            button_1.ForeColor = this.TitleForeColor;
            button_1.BackColor = this.TitleBackColor;

            button_2.ForeColor = this.TitleForeColor;
            button_2.BackColor = this.TitleBackColor;

            button_3.ForeColor = this.TitleForeColor;
            button_3.BackColor = this.TitleBackColor;

            // 以每个字符10像素计算，
            int textCount = TextLength(text);

            this.Width = this.perPixel  * textCount + this.picIcon.Width + 40; //左侧余量20宽度
            // 按钮计算
            if (btn == MsgButton.OK)
            {
                this.Width = this.Width > this.button_1.Width + this.picIcon.Width + 30 ? this.Width : this.button_1.Width + this.picIcon.Width + 40;
            }
            else if (btn == MsgButton.OKCancel || btn == MsgButton.YesNo)
            {
                this.Width = this.Width > this.button_1.Width + this.button_2.Width + this.picIcon.Width + 60 ? this.Width : this.button_1.Width + this.button_2.Width + this.picIcon.Width + 60;
            }
            else if (btn == MsgButton.YesNoRetry)
            {
                this.Width = this.Width > this.button_1.Width + this.button_2.Width + this.button_3.Width + this.picIcon.Width + 80 ? this.Width : this.button_1.Width + this.button_2.Width + this.button_3.Width + this.picIcon.Width + 90;
            }

            this.Height = 120;

            // 文本长度统计
            int lines = GetLines(text);
            this.Height += lines * 20;

            // 图片处理
            if (image != null)
            {
                // spaceImage is the total horizontal margin, split evenly on both sides once the
                // picture is centered.
                int spaceImage = 20;                
                // If the form is 164 wide, a 640-wide image makes it 660 wide with a 640-wide
                // picture.
                if (image.Width > this.Width && image.Width <= 800)
                {
                    this.Width = image.Width + spaceImage;
                    this.imageWidth = this.Width - spaceImage;
                }
                else if (image.Width > this.Width && image.Width > 800)
                {
                    // Images wider than 800 are shrunk: a 164-wide form grows to 800 and the
                    // picture gets 780, while a form already 800 or wider keeps its width and the
                    // picture gets that width minus 20.
                    if (this.Width < 800)
                    {
                        this.Width = 800;
                        this.imageWidth = this.Width - spaceImage;
                    }
                    else
                    {
                        this.imageWidth = this.Width - spaceImage;
                    }
                }
                else if (image.Width <= this.Width && image.Width < this.Width - spaceImage)
                {
                    // An image that fits with the margin keeps its own width and the form is
                    // unchanged, for example 100 inside 164.
                    this.imageWidth = image.Width;
                }
                else if (image.Width <= this.Width && image.Width >= this.Width - spaceImage)
                {
                    // An image within 20 pixels of the form width widens the form to keep the
                    // margin: 150 in a 164-wide form gives a form 170 wide.
                    this.Width = image.Width + spaceImage;
                    this.imageWidth = image.Width;
                }
                // The box is always 4:3 from the chosen width whatever the image's own
                // proportions, and StretchImage fills it: a width of 640 gives a height of 480.
                this.imageHeight = imageWidth * 3 / 4;

                this.picImage = new System.Windows.Forms.PictureBox();
                this.picImage.SuspendLayout();

                this.picImage.Image = image;
                this.picImage.Name = "picImage";
                this.picImage.Size = new System.Drawing.Size(imageWidth, imageHeight);
                this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                this.picImage.TabIndex = 9;
                this.picImage.TabStop = false;

                // The picture is centered horizontally; vertically it sits 10 pixels below the
                // title bar, offset by the form's Location.Y at this moment.
                this.picImage.Location = new Point((this.Width - this.imageWidth) / 2, this.Location.Y + this.TitleHeight + 10);

                this.picImage.ResumeLayout();
                // 最后再加入到窗体，所有控件都加载之后在布局，控件才可以生效
                this.Controls.Add(this.picImage);
                this.PerformLayout();
                // The form grows by the picture height plus 20, so the text, icon and buttons,
                // which move down at Load, still fit.
                this.Height += this.picImage.Height + 20;
            }
                      

            // 窗体弹出模式
            DialogResult = msgBtn == MsgButton.YesNo || msgBtn == MsgButton.YesNoRetry ? DialogResult.No : DialogResult.Cancel;
            // 加载事件
            this.Load += new EventHandler(event_this_load);
            this.button_1.Click += new System.EventHandler(this.event_button_click);
            this.button_2.Click += new System.EventHandler(this.event_button_click);
            this.button_3.Click += new System.EventHandler(this.event_button_click);
        }
        /// <summary>
        /// This counts non-empty lines: both \r and \n split the text and empty pieces are dropped,
        /// so "a\r\n\r\nb" counts 2 and an empty string counts 0.
        /// </summary>
        private int GetLines(string text)
        {
            string[] strArray = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            return strArray.Length;
        }
        /// <summary>
        /// Characters with a code below 127 weigh 1 unit and all others 1.5, which gives wider
        /// glyphs more room.
        /// </summary>
        private float CharLength(char c)
        {
            if (c < 127)
            {
                return 1f;
            }
            else
            {
                return 1.5f;
            }
        }
        /// <summary>
        /// This returns the weighted length of the longest line, truncated: the lines "ab中" (3.5)
        /// and "x" (1) give 3.
        /// </summary>
        private int TextLength(string text)
        {
            string[] strArray = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            float length=0;
            for (int j = 0; j < strArray.Length; j++)
            {
                float len = 0f;
                char c;
                string strTmp = strArray[j];
                for (int i = 0; i < strTmp.Length; i++)
                {
                    c = strTmp[i];
                    len += CharLength(c);
                }
                if (length < len)
                {
                    length = len;
                }
            }

            return (int)length;
        }
        /// <summary>
        /// 设置Lable的位置
        /// </summary>
        private void SetLabel()
        {
            // The label moves down by the picture height so it sits below the picture; without a
            // picture it keeps its designer position.
            if (this.picImage != null)
            {
                this.label_info.Location = new Point(label_info.Location.X, label_info.Location.Y + this.picImage.Height);
            }
        }
        /// <summary>
        /// 设置显示提示的图标
        /// </summary>
        private void SetIcon()
        {
            // Any msgType other than Info, Warn or Error hides the icon but leaves the text where
            // it is.
            if (this.msgType == MsgType.Info)
            {
                this.picIcon.Image = Window.Properties.ResourceImage.information;
            }
            else if (this.msgType == MsgType.Warn)
            {
                this.picIcon.Image = Window.Properties.ResourceImage.attention;
            }
            else if (this.msgType == MsgType.Error)
            {
                this.picIcon.Image = Window.Properties.ResourceImage.err;
            }
            else
            {
                picIcon.Visible = false;
            }

            // The icon shifts down by the picture height, the same as the label.
            if (this.picImage != null)
            {
                this.picIcon.Location = new Point(this.picIcon.Location.X, this.picIcon.Location.Y + this.picImage.Height);
            }
        }
        private void SetButton()
        {
            // Buttons sit 10 pixels above the bottom edge; because the base form has no border,
            // Width and Height match the client area.
            int bottom = 10;
            if (this.msgBtn == MsgButton.OK)
            {
                // A single button is centered: with a width of 164, x = 82 - 46 = 36.
                this.button_1.Location = new System.Drawing.Point(this.Width / 2 - button_1.Width / 2, this.Height - this.button_1.Height - bottom);
                this.button_2.Visible = false;
                this.button_3.Visible = false;
            }
            else if (this.msgBtn == MsgButton.OKCancel)
            {
                // Two buttons are centered on the one-third and two-thirds points of the width and
                // keep their designer texts.
                this.button_1.Location = new System.Drawing.Point(this.Width / 3 - button_1.Width / 2, this.Height - this.button_1.Height - bottom);
                this.button_2.Location = new System.Drawing.Point(this.Width * 2 / 3 - button_2.Width / 2, this.Height - this.button_2.Height - bottom);
                this.button_3.Visible = false;
            }
            else if (this.msgBtn == MsgButton.YesNo)
            {
                this.button_1.Location = new System.Drawing.Point(this.Width / 3 - button_1.Width / 2, this.Height - this.button_1.Height - bottom);
                this.button_1.Text = "是(&Y)";

                this.button_2.Location = new System.Drawing.Point(this.Width * 2 / 3 - button_2.Width / 2, this.Height - this.button_2.Height - bottom);
                this.button_2.Text = "否(&N)";

                this.button_3.Visible = false;
            }
            else if (this.msgBtn == MsgButton.YesNoRetry)
            {
                // Three buttons are centered at one sixth, one half and five sixths of the width;
                // with a width of 398 the centers are 66, 199 and 331.
                this.button_1.Location = new System.Drawing.Point(this.Width / 6 - button_1.Width / 2, this.Height - this.button_1.Height - bottom);
                this.button_1.Text = "是(&Y)";

                this.button_2.Location = new System.Drawing.Point(this.Width * 3 / 6 - button_2.Width / 2, this.Height - this.button_2.Height - bottom);
                this.button_2.Text = "否(&N)";

                this.button_3.Location = new System.Drawing.Point(this.Width * 5 / 6 - button_3.Width / 2, this.Height - this.button_3.Height - bottom);
                this.button_3.Text = "重试(&R)";
            }
        }
        /// <summary>
        /// 设置窗体位置
        /// </summary>
        private void SetPosition()
        {
            // Without an owner the form centers on the primary screen's working area from its
            // width and height alone: a 164 x 160 form in 1920 x 1040 lands at (878, 440).
            if (this.Owner == null)
            {
                this.StartPosition = FormStartPosition.Manual;
                Point p = new Point();
                int widthScreen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                int heightScreen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                //屏幕中心
                p.X = widthScreen / 2 - this.Width / 2;
                p.Y = heightScreen / 2 - this.Height / 2;
                this.Location = p;              
            }
            else
            {
                // With an owner the form centers over the owner's outer bounds.
                this.StartPosition = FormStartPosition.Manual;
                Point pOwner = this.Owner.Location;

                Point p = new Point();

                p.X = pOwner.X + this.Owner.Width / 2 - this.Width / 2;
                p.Y = pOwner.Y + this.Owner.Height / 2 - this.Height / 2;
                this.Location = p;
            }
        }
        /// <summary>
        /// 加载效果
        /// </summary>
        private void LoadMsgFrame()
        {
            // Label and icon shift first; then the buttons and the position use the final Width
            // and Height that the constructor set.
            SetLabel();
            SetIcon();
            SetButton();
            SetPosition();
        }
        /// <summary>
        /// This runs after the base Load handler, which the FrmBase constructor subscribed first
        /// and which hides the minimize picture.
        /// </summary>
        private void event_this_load(object sender, EventArgs e)
        {
            LoadMsgFrame();
        }

        //按钮事件
        private void event_button_click(object sender, EventArgs e)
        {
            // For YesNo and YesNoRetry the first two buttons give Yes and No, for other layouts OK
            // and Cancel. The third button gives Retry only for YesNoRetry.
            if (sender == this.button_1)
            {
                if (this.msgBtn == MsgButton.YesNo || this.msgBtn == MsgButton.YesNoRetry)
                {
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else if (sender == this.button_2)
            {
                if (this.msgBtn == MsgButton.YesNo || this.msgBtn == MsgButton.YesNoRetry)
                {
                    this.DialogResult = DialogResult.No;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else if (sender == this.button_3)
            {
                if (this.msgBtn == MsgButton.YesNoRetry)
                {
                    this.DialogResult = DialogResult.Retry;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            // The result is set before Close, so the caller reads the value chosen here.
            this.Close();
        }
    }
}
