/*
 * Holds one splitter's rectangle and the container it divides; SplitterControlEx hit-tests it on
 * mouse down and draws it in OnPaint. Its public SplitterDistance field is separate from the
 * container's SplitterDistance, which drags update.
 */
using System.Drawing;

namespace ValbeZa.Controls.SplitterEx
{
    public class SplitterElement
    {
        private VirtualSplitContainerEx _parentContainer;
        private Rectangle _splitterRectangle;
        public double SplitterDistance;

        public VirtualSplitContainerEx ParentContainer
        {
            get { return _parentContainer; }
            set
            {
                _parentContainer = value;
            }
        }

        public Rectangle SplitterRectangle
        {
            get { return _splitterRectangle; }
            set
            {
                _splitterRectangle = value;
            }
        }
    }
}
