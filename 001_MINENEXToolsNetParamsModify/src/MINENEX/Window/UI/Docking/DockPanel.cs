using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MINENEX.Window.UI.Docking
{
    /// <summary>
    /// 文档页容器：上方一排标签，下方填满当前文档页；点击标签切到该页。
    /// </summary>
    public class DockPanel : System.Windows.Forms.Control
    {
        private List<DockContent> _documents = new List<DockContent>();
        private DockContent _active;

        public DockPanel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public DockPanelSkin Skin { get; set; } = new DockPanelSkin();
        public DockContent ActiveAutoHideContent { get; set; }
        public Color DockBackColor { get; set; } = SystemColors.Control;
        public double DockLeftPortion { get; set; }
        public double DockRightPortion { get; set; }
        public double DockTopPortion { get; set; }
        public double DockBottomPortion { get; set; }
        public Size DefaultFloatWindowSize { get; set; }
        public bool ShowDocumentIcon { get; set; }

        // 标签条高度随字体
        private int StripHeight
        {
            get { return this.Skin.DockPaneStripSkin.TextFont.Height + 8; }
        }

        // 文档页停在标签条下方
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rc = this.ClientRectangle;
                return new Rectangle(rc.X, rc.Y + StripHeight, rc.Width, Math.Max(0, rc.Height - StripHeight));
            }
        }

        internal void AddDocument(DockContent content)
        {
            if (!_documents.Contains(content))
            {
                _documents.Add(content);
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.None;
                content.Dock = DockStyle.Fill;
                content.TextChanged += delegate { this.Invalidate(); };
                this.Controls.Add(content);
            }
            content.Show();
            ActivateDocument(content);
        }

        private void ActivateDocument(DockContent content)
        {
            _active = content;
            content.BringToFront();
            this.Invalidate();
        }

        // 文档页关闭（释放）后从标签中去掉，切到最后一页
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            _documents.Remove(e.Control as DockContent);
            if (_active == e.Control)
            {
                _active = null;
                if (_documents.Count > 0)
                {
                    ActivateDocument(_documents[_documents.Count - 1]);
                }
            }
            this.Invalidate();
        }

        // 逐个算出各标签的位置
        private List<Rectangle> GetTabRects(Graphics g)
        {
            List<Rectangle> rects = new List<Rectangle>();
            int x = 0;
            foreach (DockContent doc in _documents)
            {
                Size size = TextRenderer.MeasureText(g, doc.Text, this.Skin.DockPaneStripSkin.TextFont);
                rects.Add(new Rectangle(x, 2, size.Width + 16, StripHeight - 2));
                x += size.Width + 16;
            }
            return rects;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DockPaneStripGradient gradient = this.Skin.DockPaneStripSkin.DocumentGradient;
            Rectangle strip = new Rectangle(0, 0, this.Width, StripHeight);
            if (strip.Width <= 0)
            {
                return;
            }
            FillGradient(e.Graphics, strip, gradient.DockStripGradient);
            using (SolidBrush brush = new SolidBrush(this.DockBackColor))
            {
                e.Graphics.FillRectangle(brush, this.DisplayRectangle);
            }

            List<Rectangle> rects = GetTabRects(e.Graphics);
            for (int i = 0; i < rects.Count; i++)
            {
                TabGradient tab = (_documents[i] == _active) ? gradient.ActiveTabGradient : gradient.InactiveTabGradient;
                FillGradient(e.Graphics, rects[i], tab);
                TextRenderer.DrawText(e.Graphics, _documents[i].Text, this.Skin.DockPaneStripSkin.TextFont, rects[i], tab.TextColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        private static void FillGradient(Graphics g, Rectangle rc, DockPanelGradient gradient)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(rc, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
            {
                g.FillRectangle(brush, rc);
            }
        }

        // 点击标签切到对应文档页
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = this.CreateGraphics())
            {
                List<Rectangle> rects = GetTabRects(g);
                for (int i = 0; i < rects.Count; i++)
                {
                    if (rects[i].Contains(e.Location))
                    {
                        ActivateDocument(_documents[i]);
                        break;
                    }
                }
            }
        }
    }
}
