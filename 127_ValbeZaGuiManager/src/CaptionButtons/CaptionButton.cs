using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.CaptionButtons
{
    /// <summary>
    /// A button of a window's caption bar: it draws its image, or else the glyph of its kind
    /// (minimize, maximize, restore, close), and raises ButtonClick when clicked.
    /// </summary>
    public class CaptionButton : Control
    {
        /// <summary>
        /// The kinds of caption buttons; Normal is the restore-down glyph.
        /// </summary>
        public enum Kind
        {
            Custom,
            Minimize,
            Maximize,
            Normal,
            Close
        }

        private readonly ToolTip _toolTip = new ToolTip();
        private Image _image;
        private Kind _kind;
        private bool _hot;

        public CaptionButton()
            : this(Kind.Custom, null)
        {
        }

        public CaptionButton(Kind kind, string toolTipText)
        {
            _kind = kind;
            Size = new Size(SystemInformation.CaptionButtonSize.Width, SystemInformation.CaptionButtonSize.Height);
            ToolTipText = toolTipText;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Click += (sender, e) => ButtonClick?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler ButtonClick;

        public Kind ButtonKind
        {
            get { return _kind; }
            set
            {
                _kind = value;
                Invalidate();
            }
        }

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        public string ToolTipText
        {
            get { return _toolTip.GetToolTip(this); }
            set { _toolTip.SetToolTip(this, value); }
        }

        public void AdjustTopPosition(int offset)
        {
            Top += offset;
        }

        public void AdjustLeftPosition(int offset)
        {
            Left += offset;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hot = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hot = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(_hot ? (_kind == Kind.Close ? Color.IndianRed : SystemColors.ControlLight) : BackColor);
            if (_image != null)
            {
                g.DrawImage(_image, (Width - _image.Width) / 2, (Height - _image.Height) / 2, _image.Width, _image.Height);
                return;
            }

            var side = Math.Min(Width, Height) / 3;
            var box = new Rectangle((Width - side) / 2, (Height - side) / 2, side, side);
            using (var pen = new Pen(Enabled ? ForeColor : SystemColors.GrayText))
            {
                switch (_kind)
                {
                    case Kind.Minimize:
                        g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Bottom);
                        break;
                    case Kind.Maximize:
                        g.DrawRectangle(pen, box);
                        break;
                    case Kind.Normal:
                        g.DrawRectangle(pen, box.Left + 2, box.Top, side - 2, side - 2);
                        g.DrawRectangle(pen, box.Left, box.Top + 2, side - 2, side - 2);
                        break;
                    case Kind.Close:
                        g.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                        g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
