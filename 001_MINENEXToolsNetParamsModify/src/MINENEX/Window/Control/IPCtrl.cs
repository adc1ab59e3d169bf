using System;
using System.Drawing;
using System.Windows.Forms;

namespace MINENEX.Window.Control
{
    /// <summary>
    /// IPv4 地址输入框：四个 0~255 的数字段，段间以点分隔，外观同文本框。
    /// 空段按 0 读取。
    /// </summary>
    public class IPCtrl : UserControl
    {
        private TextBox[] _fields = new TextBox[4];
        private Label[] _dots = new Label[3];

        public IPCtrl()
        {
            this.SuspendLayout();
            for (int i = 0; i < 4; i++)
            {
                TextBox field = new TextBox();
                field.BorderStyle = BorderStyle.None;
                field.TextAlign = HorizontalAlignment.Center;
                field.MaxLength = 3;
                field.KeyPress += event_field_KeyPress;
                field.TextChanged += event_field_TextChanged;
                field.KeyUp += event_field_KeyUp;
                _fields[i] = field;
                this.Controls.Add(field);
                if (i < 3)
                {
                    _dots[i] = new Label();
                    _dots[i].Text = ".";
                    _dots[i].TextAlign = ContentAlignment.MiddleCenter;
                    this.Controls.Add(_dots[i]);
                }
            }
            this.BackColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.ResumeLayout(false);
        }

        protected override Size DefaultSize
        {
            get { return new Size(120, 21); }
        }

        /// <summary>
        /// 点分格式的地址；设为空串（或 null）清空各段，读出 "0.0.0.0"
        /// </summary>
        public string IPv4
        {
            get
            {
                return string.Format("{0}.{1}.{2}.{3}", IPv4Field1, IPv4Field2, IPv4Field3, IPv4Field4);
            }
            set
            {
                string[] parts = string.IsNullOrEmpty(value) ? new string[0] : value.Split('.');
                for (int i = 0; i < 4; i++)
                {
                    int v;
                    _fields[i].Text = (i < parts.Length && int.TryParse(parts[i], out v)) ? Math.Min(255, Math.Max(0, v)).ToString() : "";
                }
            }
        }

        public int IPv4Field1
        {
            get { return GetField(0); }
            set { SetField(0, value); }
        }

        public int IPv4Field2
        {
            get { return GetField(1); }
            set { SetField(1, value); }
        }

        public int IPv4Field3
        {
            get { return GetField(2); }
            set { SetField(2, value); }
        }

        public int IPv4Field4
        {
            get { return GetField(3); }
            set { SetField(3, value); }
        }

        private int GetField(int index)
        {
            int v;
            return int.TryParse(_fields[index].Text, out v) ? v : 0;
        }

        private void SetField(int index, int value)
        {
            _fields[index].Text = Math.Min(255, Math.Max(0, value)).ToString();
        }

        // 进入控件（例如 Select()）而没有段获得焦点时，焦点交给第一段
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!Array.Exists(_fields, field => field.Focused))
            {
                _fields[0].Focus();
            }
        }

        // 各段随控件底色
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            foreach (TextBox field in _fields)
            {
                field.BackColor = this.BackColor;
            }
        }

        // 四段等宽，点居中在段间
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Size client = this.ClientSize;
            int dotWidth = 8;
            int fieldWidth = Math.Max(0, (client.Width - dotWidth * 3) / 4);
            int fieldHeight = _fields[0].Height;
            int y = Math.Max(0, (client.Height - fieldHeight) / 2);
            for (int i = 0; i < 4; i++)
            {
                int x = i * (fieldWidth + dotWidth);
                _fields[i].SetBounds(x, y, fieldWidth, fieldHeight);
                if (i < 3)
                {
                    _dots[i].SetBounds(x + fieldWidth, 0, dotWidth, client.Height);
                }
            }
        }

        // 只收数字；按点或空格跳到下一段
        private void event_field_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ' ')
            {
                e.Handled = true;
                // 空字段（例如刚因满 3 位跳入）中输入的点不再跳转
                if (((TextBox)sender).Text.Length > 0)
                {
                    FocusNext((TextBox)sender);
                }
            }
            else if ((e.KeyChar < '0' || e.KeyChar > '9') && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        // 超过 255 改为 255
        private void event_field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int v;
            if (int.TryParse(field.Text, out v) && v > 255)
            {
                field.Text = "255";
                field.SelectionStart = 3;
            }
        }

        // 键入数字输满三位后跳到下一段
        private void event_field_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox field = (TextBox)sender;
            bool digit = (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9);
            if (digit && field.Text.Length == 3 && field.SelectionStart == 3)
            {
                FocusNext(field);
            }
        }

        private void FocusNext(TextBox field)
        {
            int index = Array.IndexOf(_fields, field);
            if (index < 3)
            {
                _fields[index + 1].Focus();
                _fields[index + 1].SelectAll();
            }
        }
    }
}
