using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public enum ExpanderModes
    {
        Default,
        Link
    }

    public enum ExpanderStateChangedCommand
    {
        None,
        CollapsedToHeight
    }

    public enum ExpanderVisibilityMode
    {
        Default,
        ShowChildLayout
    }

    /// <summary>
    /// Panel with a header strip; a click on the header collapses the panel to the strip or
    /// expands it back to its full height.
    /// </summary>
    public class AlroniaExpander : Panel
    {
        private const int HeaderHeight = 22;

        private bool _isCollapsed;
        private int _expandedHeight;
        private string _header = string.Empty;

        public AlroniaExpander()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.Padding = new Padding(0, HeaderHeight, 0, 0);
            this.ExpandChildOnHeaderClick = true;
        }

        #region Properties

        [DefaultValue("")]
        public string Header
        {
            get { return _header; }
            set
            {
                _header = value ?? string.Empty;
                this.Invalidate();
            }
        }

        public Image CollapseImage { get; set; }

        public Image ExpandImage { get; set; }

        public bool Compact { get; set; }

        /// <summary>
        /// A click on the header toggles the expander.
        /// </summary>
        [DefaultValue(true)]
        public bool ExpandChildOnHeaderClick { get; set; }

        public ExpanderModes ExpanderMode { get; set; }

        public int GridHLevel { get; set; }

        public int GridStep { get; set; }

        public int GridVLevel { get; set; }

        public NExpanderRenderer Renderer { get; set; }

        public ExpanderStateChangedCommand StateChangedCommand { get; set; }

        public ExpanderVisibilityMode VisibilityMode { get; set; }

        [DefaultValue(false)]
        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set
            {
                if (_isCollapsed == value)
                    return;

                _isCollapsed = value;
                if (value)
                {
                    _expandedHeight = this.Height;
                    this.Height = HeaderHeight;
                }
                else if (_expandedHeight > 0)
                {
                    this.Height = _expandedHeight;
                }

                foreach (Control child in this.Controls)
                    child.Visible = !value;

                this.Invalidate();
            }
        }

        #endregion

        private Rectangle HeaderBounds => new Rectangle(0, 0, this.Width, HeaderHeight);

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (this.ExpandChildOnHeaderClick && e.Button == MouseButtons.Left && this.HeaderBounds.Contains(e.Location))
                this.IsCollapsed = !this.IsCollapsed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var bounds = this.HeaderBounds;
            var image = this.IsCollapsed ? this.ExpandImage : this.CollapseImage;
            int textLeft = 4;
            if (image != null)
            {
                e.Graphics.DrawImage(image, 2, (bounds.Height - image.Height) / 2, image.Width, image.Height);
                textLeft += image.Width + 2;
            }

            TextRenderer.DrawText(e.Graphics, this.Header, this.Font,
                new Rectangle(textLeft, 0, bounds.Width - textLeft, bounds.Height), this.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
