using System;
using System.Drawing;
using ValbeZa.Helper;

namespace DRASALIA
{
  /// <summary>
  /// Integer line segment that can be clipped to a rectangle and drawn. It is a value type, so
  /// copies do not share state with the original.
  /// </summary>
  public struct DrawingLine
  {
    /// <summary>
    /// Shared zero-length segment with both ends at the origin.
    /// </summary>
    public static DrawingLine Empty = new DrawingLine(0, 0, 0, 0);

    public int X1 { get { return _x1; } }
    public int Y1 { get { return _y1; } }
    public int X2 { get { return _x2; } }
    public int Y2 { get { return _y2; } }
    /// <summary>The pen a group's frame is drawn with (the imposition objects set it).</summary>
    public Pen ModPen { get; set; }
    /// <summary>
    /// Slope, intercept and length are stored next to the endpoints so they do not have to be
    /// recomputed for each query.
    /// </summary>
    float _lineK;
    float _lineB;
    float _length;
    readonly int _x1;
    readonly int _y1;
    readonly int _x2;
    readonly int _y2;
    int _width;

    public Point P1 { get { return new Point(_x1, _y1); } }

    public Point P2 { get { return new Point(_x2, _y2); } }

    public bool IsEmpty { get { return _x1 == _x2 && _y1 == _y2; } }

    public float Length
    {
      get
      {
        return _length;
      }
    }

    public int Width
    {
      get
      {
        return _width;
      }
      set
      {
        _width = value;
      }
    }

    public float K { get { return _lineK; } }
    public float B { get { return _lineB; } }

    /// <summary>
    /// y = K * x + B; a vertical segment has an infinite K and its x in B.
    /// </summary>
    public DrawingLine(int x1, int y1, int x2, int y2) : this()
    {
      _x1 = x1;
      _y1 = y1;
      _x2 = x2;
      _y2 = y2;
      _width = 1;
      _length = (float)Math.Sqrt((double)(x2 - x1) * (x2 - x1) + (double)(y2 - y1) * (y2 - y1));
      if (x1 == x2)
      {
        _lineK = float.PositiveInfinity;
        _lineB = x1;
      }
      else
      {
        _lineK = (float)(y2 - y1) / (x2 - x1);
        _lineB = y1 - _lineK * x1;
      }
    }

    public DrawingLine(Point p1, Point p2) : this(p1.X, p1.Y, p2.X, p2.Y)
    {
    }

    /// <summary>
    /// Both segments lie on one straight line.
    /// </summary>
    public bool IsOnSameLine(DrawingLine l)
    {
      return Side(l.X1, l.Y1) == 0 && Side(l.X2, l.Y2) == 0;
    }

    /// <summary>
    /// The segments cross or touch.
    /// </summary>
    public bool HasCommonPoints(DrawingLine l)
    {
      double d1 = Side(l.X1, l.Y1), d2 = Side(l.X2, l.Y2), d3 = l.Side(_x1, _y1), d4 = l.Side(_x2, _y2);
      if (d1 * d2 < 0 && d3 * d4 < 0)
        return true;
      return d1 == 0 && Within(l.X1, l.Y1) || d2 == 0 && Within(l.X2, l.Y2) || d3 == 0 && l.Within(_x1, _y1) || d4 == 0 && l.Within(_x2, _y2);
    }

    /// <summary>
    /// Which side of the segment's line the point is on: 0 on it, else the sign tells the side.
    /// </summary>
    private double Side(double x, double y)
    {
      return ((double)_x2 - _x1) * (y - _y1) - ((double)_y2 - _y1) * (x - _x1);
    }

    private bool Within(double x, double y)
    {
      return Math.Min(_x1, _x2) <= x && x <= Math.Max(_x1, _x2) && Math.Min(_y1, _y2) <= y && y <= Math.Max(_y1, _y2);
    }

    /// <summary>
    /// Returns the part of this segment that lies inside the clip rectangle.
    /// </summary>
    public DrawingLine ClipLine(Rectangle clip)
    {
      if ((CompareDoubles(_x1, _y1, clip) & CompareDoubles(_x2, _y2, clip)) != 0)
        return Empty;
      PointF a, b;
      if (!((RectangleF)clip).CohenSutherlandClipLine(new PointF(_x1, _y1), new PointF(_x2, _y2), out a, out b))
        return Empty;
      return new DrawingLine((int)Math.Round(a.X), (int)Math.Round(a.Y), (int)Math.Round(b.X), (int)Math.Round(b.Y)) { Width = _width };
    }

    private static int CompareDoubles(double a, double b, Rectangle c)
    {
      // The point (a, b) against the rectangle: 0 inside, else 1 left, 2 right, 4 below, 8 above, or-ed.
      int code = 0;
      if (a < c.Left) code |= 1;
      else if (a > c.Right) code |= 2;
      if (b > c.Bottom) code |= 4;
      else if (b < c.Top) code |= 8;
      return code;
    }

    public void Draw(Graphics g, Pen pen)
    {
      if (pen != null && !IsEmpty)
        g.DrawLine(pen, P1, P2);
    }
  }
}
