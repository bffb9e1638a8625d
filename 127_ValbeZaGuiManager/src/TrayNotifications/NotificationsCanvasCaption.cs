/*
 * Caption strip docked at the top of the notifications canvas. It draws the caption text and an
 * X-shaped close mark, and raises CloseClick when a click lands inside the close box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.TrayNotifications
{
    internal sealed class NotificationsCanvasCaption : NDecorator
    {
        private EventHandler closeClick;

        public event EventHandler CloseClick
        {
            add { closeClick += value; }
            remove { closeClick -= value; }
        }

        private string caption;
        private readonly Rectangle closeBox = new Rectangle(0, 0, 16, 16);

        private Rectangle CloseBounds
        {
            // The 16x16 box sits 4 px from the right edge and is vertically centred; at height 22
            // its top is at y = 3.
            get { return new Rectangle(Width - closeBox.Width - 4, (Height - closeBox.Height) / 2, closeBox.Width, closeBox.Height); }
        }

        public NotificationsCanvasCaption()
        {
            Height = 22;
            Dock = DockStyle.Top;
            BackColor = SystemColors.ActiveCaption;
            ForeColor = SystemColors.ActiveCaptionText;
            // Each click is hit-tested against CloseBounds; clicks elsewhere do nothing.
            MouseClick += (sender, e) =>
            {
                if (CloseBounds.Contains(e.Location))
                    CaptionButtonClick(sender, e);
            };
        }

        [Browsable(false)]
        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                // Invalidate forces a repaint so the new text appears.
                Invalidate();
            }
        }

        protected override void DoPaint(Graphics g)
        {
            PaintShape(g, null);
            PaintCaptionButton(g, null);
        }

        private void PaintShape(Graphics g, NCaptionElement elem)
        {
            // The text starts at x = 4 and stops 28 px short of the right edge, which keeps it
            // clear of the close box; long captions end in an ellipsis.
            TextRenderer.DrawText(g, caption, Font, new Rectangle(4, 0, Width - 28, Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        private void PaintCaptionButton(Graphics g, NCaptionButtonItem buttonItem)
        {
            var box = CloseBounds;
            // Shrinking by 4 on each side leaves an 8x8 square, so the X is drawn inside the 16x16
            // box.
            box.Inflate(-4, -4);
            using (var pen = new Pen(ForeColor, 2))
            {
                g.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
            }
        }

        private void CaptionButtonClick(object sender, EventArgs e)
        {
            ClosePanel();
        }

        private void ClosePanel()
        {
            closeClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
