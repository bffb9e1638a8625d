/*
 * A split container that can draw two thin lines in the splitter color along the edges of the
 * splitter bar, before the base control paints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    public class AlroniaSplitContainer : SplitContainer
    {
        private bool decorateSplitter;

        [Category("Visual")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool DecorateSplitter
        {
            get => decorateSplitter;
            set
            {
                // Repaints only when the value actually changes.
                if (decorateSplitter != value)
                {
                    decorateSplitter = value;
                    Invalidate();
                }
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            var pen = new Pen(AlroniaSkin.grid_Splitter_LineColor);
            switch (Orientation)
            {
                case Orientation.Horizontal:
                    if (decorateSplitter)
                    {
                        // The lines sit at SplitterDistance and at SplitterDistance +
                        // SplitterWidth - 2; with distance 100 and width 4 they are at y 100 and
                        // 102.
                        e.Graphics.DrawLine(pen, new Point(0, SplitterDistance), new Point(Width, SplitterDistance));
                        e.Graphics.DrawLine(pen, new Point(0, SplitterDistance + SplitterWidth - 2), new Point(Width, SplitterDistance + SplitterWidth - 2));
                    }

                    break;
                case Orientation.Vertical:
                    if (decorateSplitter)
                    {
                        e.Graphics.DrawLine(pen, new Point(SplitterDistance, 0), new Point(SplitterDistance, Height));
                        // The far line uses an offset of 3 here, so distance 100 and width 4 put
                        // the lines at x 100 and 101.
                        e.Graphics.DrawLine(pen, new Point(SplitterDistance + SplitterWidth - 3, 0), new Point(SplitterDistance + SplitterWidth - 3, Height));
                    }

                    break;
            }

            base.OnPaint(e);
        }
    }
}
