/*
 * Provides a flat button in a fixed blue-and-white style that turns dark orange on hover and
 * press. Both constructors run the same setup. The container overload also registers the button
 * with that container, so the container disposes it. OnMouseDown ignores presses during which the
 * left button is not actually held.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MINENEX.Window.Components
{
    public class StyleButton : Button
    {
        #region 组件
        private System.ComponentModel.IContainer components;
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public StyleButton()
        {
            InitializeComponent();
            InitializeOtherComponent();
        }

        /// <summary>
        /// container must be non-null, and the button is added to it before the style setup runs.
        /// </summary>
        public StyleButton(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            InitializeOtherComponent();
        }

        private void InitializeOtherComponent()
        {
            this.DoubleBuffered = true;

            this.BackColor = Color.FromArgb(43, 87, 154);
            this.ForeColor = Color.White;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.MouseDownBackColor = Color.DarkOrange;
            this.FlatAppearance.MouseOverBackColor = Color.DarkOrange;
        }

        // 按下时若焦点移开引发校验并弹出模态消息框，消息框返回后 Mono 仍把鼠标捕获交给本按钮，
        // 而左键早已松开；此后每次按下都会落到本按钮上。这时只释放捕获，不作其他处理。
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Control.MouseButtons reads the live button state, not the event's, which is how a
            // press arriving through the leftover capture is recognised.
            if ((Control.MouseButtons & MouseButtons.Left) == 0)
            {
                this.Capture = false;
                return;
            }
            base.OnMouseDown(mevent);
        }
    }
}
