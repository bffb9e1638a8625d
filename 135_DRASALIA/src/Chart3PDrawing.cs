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

    public virtual DateTime X3 {get{return _x3Time;}set{}}
    public virtual double Y3 {get{return default(double);}set{}}

    protected Chart3PDrawing()
    {
    }

    protected Chart3PDrawing(bool isDrawingMode)
    {
    }

    protected Chart3PDrawing(DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3)
    {
    }

    public override void Sync(IChartPanelObject sourceObject)
    {
    }

    public override Rectangle GetDrawingSize(ChartPanel panel)
    {
      return default(Rectangle);
    }

    /// <summary>
    /// Adjusts the third point's pixel coordinates in place through ref parameters.
    /// </summary>
    protected void CorrectThirdPointIfNeed(ChartPanel pnl, ref int x, ref int y)
    {
    }

    protected virtual void PerformMouseAction(ChartPanel dpnl, int x, int y)
    {
      void CorrectX1()
      {
      }

      void CorrectX2()
      {
      }

      void CorrectX3()
      {
      }
    }
  }
}
