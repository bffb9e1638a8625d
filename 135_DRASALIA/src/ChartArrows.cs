using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// The arrow drawing tools: a signal arrow pointing its way at a chart point, in the fill of its drawing
    /// properties tag (else its pen's colour).
    /// </summary>
    public abstract class ChartArrow : ChartSignal
    {
        protected ChartArrow(ChartSignalType type, bool isDrawingMode) : base(isDrawingMode)
        {
            SignalType = type;
        }

        protected ChartArrow(ChartSignalType type, DateTime x, double y) : base(x, y, type)
        {
        }

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            Color = (Fill as SolidBrush)?.Color ?? Pen.Color;
            base.Paint(pnl, e);
        }
    }

    public class ChartArrowUp : ChartArrow
    {
        public ChartArrowUp() : this(false) { }
        public ChartArrowUp(bool isDrawingMode) : base(ChartSignalType.ArrowUp, isDrawingMode) { }
        public ChartArrowUp(DateTime x, double y) : base(ChartSignalType.ArrowUp, x, y) { }
    }

    public class ChartArrowDown : ChartArrow
    {
        public ChartArrowDown() : this(false) { }
        public ChartArrowDown(bool isDrawingMode) : base(ChartSignalType.ArrowDown, isDrawingMode) { }
        public ChartArrowDown(DateTime x, double y) : base(ChartSignalType.ArrowDown, x, y) { }
    }

    public class ChartArrowLeft : ChartArrow
    {
        public ChartArrowLeft() : this(false) { }
        public ChartArrowLeft(bool isDrawingMode) : base(ChartSignalType.ArrowLeft, isDrawingMode) { }
        public ChartArrowLeft(DateTime x, double y) : base(ChartSignalType.ArrowLeft, x, y) { }
    }

    public class ChartArrowRight : ChartArrow
    {
        public ChartArrowRight() : this(false) { }
        public ChartArrowRight(bool isDrawingMode) : base(ChartSignalType.ArrowRight, isDrawingMode) { }
        public ChartArrowRight(DateTime x, double y) : base(ChartSignalType.ArrowRight, x, y) { }
    }
}
