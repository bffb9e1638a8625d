using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
  /// <summary>
  /// Base for tools anchored on three points. The third point is kept both as chart time and value
  /// and as pixel coordinates.
  /// </summary>
  public abstract class Chart3PDrawing : ChartDrawing
  {
    /// <summary>
    /// Tells which point a drag moves. MoveEntireDrawing shifts all three points together.
    /// </summary>
    protected enum MouseAction
    {
      None = 0,
      MovePoint1 = 1,
      MovePoint2 = 2,
      MovePoint3 = 3,
      MoveEntireDrawing = 4
    }

    protected MouseAction _mouseAction = MouseAction.None;
    /// <summary>
    /// Pixel positions of the three anchor points.
    /// </summary>
    protected int _x1;
    protected int _y1;
    protected int _x2;
    protected int _y2;
    protected int _x3;
    protected int _y3;
    /// <summary>
    /// Chart-space copy of the third point, returned by X3.
    /// </summary>
    private DateTime _x3Time;
    private double _y3Value;

    public virtual DateTime X3 {get{return _x3Time;}set{_x3Time = value;}}
    public virtual double Y3 {get{return _y3Value;}set{_y3Value = value;}}

    /// <summary>
    /// While drawn: 0 before the first press, 1 while the second point follows the drag, 2 while the third
    /// point follows the mouse until the next press.
    /// </summary>
    private int _drawingStep;

    protected Chart3PDrawing()
    {
    }

    protected Chart3PDrawing(bool isDrawingMode) : base(isDrawingMode)
    {
    }

    protected Chart3PDrawing(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3) : base(x1, y1, x2, y2)
    {
      _x3Time = x3;
      _y3Value = y3;
    }

    public override void Sync(IChartPanelObject sourceObject)
    {
      base.Sync(sourceObject);
      if (sourceObject is Chart3PDrawing o)
      {
        _x3Time = o.X3;
        _y3Value = o.Y3;
      }
    }

    /// <summary>
    /// The press and drag put the first two points as for a line; after the release the third point follows
    /// the mouse, and the next press puts it there and ends the drawing.
    /// </summary>
    protected override bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
    {
      if (!IsDrawingMode)
        return false;
      MarketChart m = dpnl.master;
      MousePoint(dpnl, x, y, out DateTime date, out double price);
      switch (mop)
      {
        case MouseOperation.LeftDown when _drawingStep == 0:
          X1 = X2 = X3 = date;
          Y1 = Y2 = Y3 = price;
          _drawingStep = 1;
          m.MouseCaptureObject = this;
          m.MouseCapturePanel = dpnl;
          break;
        case MouseOperation.LeftDown when _drawingStep == 2:
          X3 = date;
          Y3 = price;
          FinishDrawing(dpnl, true);
          break;
        case MouseOperation.Move when _drawingStep == 1:
          X2 = X3 = date;
          Y2 = Y3 = price;
          break;
        case MouseOperation.Move when _drawingStep == 2:
          X3 = date;
          Y3 = price;
          break;
        case MouseOperation.LeftUp when _drawingStep == 1:
          X2 = date;
          Y2 = price;
          _drawingStep = 2;
          break;
      }
      m.Mark2Invalidate(true);
      return true;
    }

    /// <summary>
    /// The pixels the three points span on the panel.
    /// </summary>
    /// <summary>
    /// The third point's pixels when the whole drawing began to move.
    /// </summary>
    private PointF _moveStart3;

    protected override void OnMoveStarted(ChartPanel dpnl)
    {
      _moveStart3 = new PointF((float)Geometry.GetDoubleXByDate(dpnl.master, X3), (float)Geometry.GetDoubleYByPrice(dpnl, Y3));
    }

    protected override void OnMoved(ChartPanel dpnl, int dx, int dy)
    {
      X3 = Geometry.GetDateByX(dpnl.master, _moveStart3.X + dx);
      Y3 = Geometry.GetPriceByY(dpnl, _moveStart3.Y + dy);
    }

    public override Rectangle GetDrawingSize(ChartPanel panel)
    {
      PerformMouseAction(panel, 0, 0);
      int left = Math.Min(_x1, Math.Min(_x2, _x3)), top = Math.Min(_y1, Math.Min(_y2, _y3));
      return Rectangle.FromLTRB(left, top, Math.Max(_x1, Math.Max(_x2, _x3)), Math.Max(_y1, Math.Max(_y2, _y3)));
    }

    /// <summary>
    /// Adjusts the third point's pixel coordinates in place through ref parameters: where the drawing's magnet
    /// puts it.
    /// </summary>
    protected void CorrectThirdPointIfNeed(ChartPanel pnl, ref int x, ref int y)
    {
      CorrectMousePositionIfNeed(pnl, GetMagnetizeType(), ref x, ref y, out _, out _);
    }

    /// <summary>
    /// Puts the three points' pixel positions on the panel.
    /// </summary>
    protected virtual void PerformMouseAction(ChartPanel dpnl, int x, int y)
    {
      void CorrectX1()
      {
        _x1 = Geometry.GetXByDate(dpnl.master, X1);
        _y1 = Geometry.GetYByPrice(dpnl, Y1);
      }

      void CorrectX2()
      {
        _x2 = Geometry.GetXByDate(dpnl.master, X2);
        _y2 = Geometry.GetYByPrice(dpnl, Y2);
      }

      void CorrectX3()
      {
        _x3 = Geometry.GetXByDate(dpnl.master, X3);
        _y3 = Geometry.GetYByPrice(dpnl, Y3);
      }

      CorrectX1();
      CorrectX2();
      CorrectX3();
    }
  }
}
