using System;
using System.Drawing;

namespace DRASALIA
{
    /// <summary>
    /// A line between two chart points whose begin and end can be marked: a dot drawn with the begin (end) pen and
    /// filled with the begin (end) brush, as a drawing template sets them.
    /// </summary>
    public abstract class ChartLine : ChartDrawing
    {
        protected ChartLine()
        {
        }

        protected ChartLine(bool isDrawingMode) : base(isDrawingMode)
        {
        }

        protected ChartLine(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
        {
        }

        public Pen BeginPen { get; set; }
        public Brush BeginBrush { get; set; }
        public Pen EndPen { get; set; }
        public Brush EndBrush { get; set; }
        public bool ExtendXBegin { get; set; }
        public bool ExtendXEnd { get; set; }

        protected void PaintEnds(Graphics g, PointF begin, PointF end)
        {
            PaintEnd(g, BeginPen, BeginBrush, begin);
            PaintEnd(g, EndPen, EndBrush, end);
        }

        private static void PaintEnd(Graphics g, Pen pen, Brush brush, PointF p)
        {
            if (pen == null)
                return;
            if (brush != null)
                g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
            g.DrawEllipse(pen, p.X - 3, p.Y - 3, 6, 6);
        }
    }

    /// <summary>
    /// A drawing that carries an extension object of its own; a drawing template copies the extension's fields.
    /// </summary>
    public abstract class ExtensionBase : ChartDrawing
    {
        public object Extension { get; set; }
    }

    /// <summary>
    /// A drawing extended past its points in a direction (DrawingExtensionDirection flags).
    /// </summary>
    public interface IChartExtensible
    {
        int ExtensionDirection { get; set; }
    }

    /// <summary>
    /// A drawing whose extension moves with it (DrawingExtensionMovement).
    /// </summary>
    public interface IExtendable
    {
        int ExtensionMovement { get; set; }
    }

    /// <summary>
    /// A drawing that keeps a flag value of its kind.
    /// </summary>
    public interface IFlag
    {
        int Flag { get; set; }
    }
}
