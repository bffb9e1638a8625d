/*
 * Draws an Andrews pitchfork from three chart points: a base segment between the second and third
 * points, a median ray from the first point through the base's midpoint, and two rays parallel to
 * it from the second and third points. Lines turns the stored dates and prices into pixels through
 * the inherited PerformMouseAction and builds all four segments. Paint clips and draws those
 * segments, and MouseTest hit-tests against the same segments. In drawing mode, MouseTest hands
 * events to the inherited three-press placement instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;
using ValbeZa.Helper;

namespace DRASALIA
{
  public class ChartAndrewsPitchfork : Chart3PDrawing, IDisposable
  {
    public bool ShowText;
    private int _pitchforkWidth;
    private bool _proportional;

    TagDrawingProperties _tagProperties;
    DrawingLine _baseLine;
    DrawingLine _parallelLine;
    readonly LineWithText _middleLine;
    readonly LineWithText _acceleratedLine;
    readonly LineWithText _backPendingLine;
    readonly StringFormat _stringFormat;

    public ChartAndrewsPitchfork()
    {
      _pitchforkWidth = -1;
      _proportional = false;
      ShowText = false;
    }

    public ChartAndrewsPitchfork(bool isDrawingMode) : base(isDrawingMode)
    {
      _pitchforkWidth = -1;
      _proportional = false;
      ShowText = false;
    }

    public ChartAndrewsPitchfork(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3)
      : base(x1, y1, x2, y2, x3, y3)
    {
      _pitchforkWidth = -1;
      _proportional = false;
      ShowText = false;
    }

    /// <summary>
    /// Keeps the most recently added TagDrawingProperties; PropertiesTag returns it and stays null
    /// until one is added.
    /// </summary>
    protected override void OnTagAdded(Tag tag)
    {
      if (tag is TagDrawingProperties properties)
        _tagProperties = properties;
    }

    /// <summary>
    /// The base line from the second point to the third, and the median line from the first point through the
    /// base line's middle, with its parallels through the second and the third point, on past the canvas's edge.
    /// </summary>
    private PointF[][] Lines(ChartPanel pnl)
    {
      PerformMouseAction(pnl, 0, 0);
      // The median's direction runs from the first point to the base midpoint; for example, points
      // (0,0), (100,50) and (100,150) give midpoint (100,100), so dx = dy = 100.
      float dx = (_x2 + _x3) / 2f - _x1, dy = (_y2 + _y3) / 2f - _y1;
      // Scale factor that makes each ray run past the panel: with width 800 and height 400 the
      // example gives 1200 / 100 + 1 = 13, so the median ends at (1300,1300). Max(1, ...) avoids
      // dividing by zero when the first point sits on the midpoint.
      float reach = (pnl.Width + pnl.AbsoluteHeight) / Math.Max(1, Math.Max(Math.Abs(dx), Math.Abs(dy))) + 1;
      Func<int, int, PointF[]> ray = (x, y) => new[] { new PointF(x, y), new PointF(x + dx * reach, y + dy * reach) };
      return new[] { new[] { new PointF(_x2, _y2), new PointF(_x3, _y3) }, ray(_x1, _y1), ray(_x2, _y2), ray(_x3, _y3) };
    }

    public override void Paint(ChartPanel pnl, PaintEventArgs e)
    {
      if (!IsVisible)
        return;
      // Segments are clipped to the panel area right of the chart's left margin, and a segment
      // wholly outside it is skipped.
      var canvas = new RectangleF(pnl.master.LeftMargin, pnl.AbsoluteTop, pnl.Width, pnl.AbsoluteHeight);
      foreach (PointF[] line in Lines(pnl))
        if (canvas.CohenSutherlandClipLine(line[0], line[1], out PointF a, out PointF b))
          e.Graphics.DrawLine(Pen, a, b);
      if (ShouldDrawSelection(pnl.master, this))
        DrawSelection(e.Graphics, Pen, new Point(_x1, _y1), new Point(_x2, _y2), new Point(_x3, _y3));
    }

    /// <summary>
    /// While drawn, the presses give the three points; then a hit on any of the lines.
    /// </summary>
    public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
    {
      if (dpnl == null || !IsVisible)
        return false;
      if (IsDrawingMode)
        return DrawingTest(dpnl, x, y, mop);
      foreach (PointF[] line in Lines(dpnl))
        if (IsMouseNearLine(x, y, (int)line[0].X, line[0].Y, (int)line[1].X, line[1].Y, false))
          return MoveTest(dpnl, x, y, mop, true);
      return MoveTest(dpnl, x, y, mop, false);
    }

    bool TestMouseLine(ChartPanel pnl, int x, double y, MouseOperation mop)
    {
      return true;
    }

    Point GetTextDimensions(int cx, int cy, ChartPanel pnl, SizeF textSize)
    {
      return default(Point);
    }

    
    public override void Sync(IChartPanelObject sourceObject)
    {
      base.Sync(sourceObject);
    }

    public override Tag PropertiesTag
    {
      get
      {
        return _tagProperties;
      }
    }

    public override void OnSelect(bool selected, ChartPanel pnl)
    {
      // Repaints so the selection handles appear or vanish; a null panel is skipped.
      pnl?.Invalidate();
    }

    public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
    {
      return forScale ? null : new ProjectionRectangle(X1, Math.Min(Y1, Math.Min(Y2, Y3)), X2, Math.Max(Y1, Math.Max(Y2, Y3)));
    }


    public void Dispose()
    {
    }
  }
}
