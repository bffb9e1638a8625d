/*
 * Holds a float segment and answers geometry questions about it. Slope, intercept and length are
 * computed once in the constructor. The crossing and collinearity tests use cross-product signs,
 * ClipLine trims the segment to a rectangle, and IsPointNearLine measures distance to the
 * segment's nearest point. The ends are readonly, so Width is the only value a copy can change
 * through its API.
 */
using System;
using System.Drawing;
using ValbeZa.Helper;

namespace DRASALIA
{
  public struct DrawingLineF
  {
    /// <summary>
    /// A zero-length segment at the origin, which ClipLine returns when nothing of the segment is
    /// left.
    /// </summary>
    public static DrawingLineF Empty = new DrawingLineF(0, 0, 0, 0);

    public float X1 { get { return _x1; } }
    public float Y1 { get { return _y1; } }
    public float X2 { get { return _x2; } }
    public float Y2 { get { return _y2; } }
    
    float _lineK;
    float _lineB;
    float _length;
    readonly float _x1;
    readonly float _y1;
    readonly float _x2;
    readonly float _y2;
    float _width;

    public PointF P1 { get { return new PointF(_x1, _y1); } }

    public PointF P2 { get { return new PointF(_x2, _y2); } }

    /// <summary>
    /// True for any zero-length segment, not just Empty, so Draw skips it.
    /// </summary>
    public bool IsEmpty { get { return _x1 == _x2 && _y1 == _y2; } }

    public float Length
    {
      get
      {
        return _length;
      }
    }

    public float Width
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
    public DrawingLineF(float x1, float y1, float x2, float y2) : this()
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
        // For (0,0)-(4,2): K = 0.5 and B = 0.
        _lineK = (float)(y2 - y1) / (x2 - x1);
        _lineB = y1 - _lineK * x1;
      }
    }

    public DrawingLineF(PointF p1, PointF p2) : this(p1.X, p1.Y, p2.X, p2.Y)
    {
    }

    /// <summary>
    /// Both segments lie on one straight line.
    /// </summary>
    public bool IsOnSameLine(DrawingLineF l)
    {
      return Side(l.X1, l.Y1) == 0 && Side(l.X2, l.Y2) == 0;
    }

    /// <summary>
    /// The segments cross or touch.
    /// </summary>
    public bool HasCommonPoints(DrawingLineF l)
    {
      double d1 = Side(l.X1, l.Y1), d2 = Side(l.X2, l.Y2), d3 = l.Side(_x1, _y1), d4 = l.Side(_x2, _y2);
      // A crossing means each segment's ends lie strictly on opposite sides of the other's line.
      // For (0,0)-(4,0) against (2,-1)-(2,1), d1 = -4, d2 = 4, d3 = 4 and d4 = -4, so the segments
      // cross.
      if (d1 * d2 < 0 && d3 * d4 < 0)
        return true;
      // Otherwise, an end lying exactly on the other line counts only if it is inside that
      // segment's bounding box, which covers touching ends and collinear overlap.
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

    public DrawingLineF ClipLine(RectangleF clip)
    {
      // Both ends share an outside zone, for example both to the left, so no part of the segment
      // can lie inside.
      if ((CompareDoubles(_x1, _y1, clip) & CompareDoubles(_x2, _y2, clip)) != 0)
        return Empty;
      PointF a, b;
      if (!((RectangleF)clip).CohenSutherlandClipLine(new PointF(_x1, _y1), new PointF(_x2, _y2), out a, out b))
        return Empty;
      // Keeps the width, and the clipped coordinates stay unrounded.
      return new DrawingLineF((a.X), (a.Y), (b.X), (b.Y)) { Width = _width };
    }

    static int CompareDoubles(float a, float b, RectangleF c)
    {
      // The point (a, b) against the rectangle: 0 inside, else 1 left, 2 right, 4 below, 8 above, or-ed.
      int code = 0;
      // A point left of and above the rectangle gives 1 | 8 = 9; "below" means y beyond Bottom,
      // because y grows downward.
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

    public bool IsPointNearLine(float x, float y)
    {
      return IsPointNearLine(x, y, _x1, _y1, _x2, _y2);
    }

    public bool IsPointNearLine(PointF p)
    {
      return IsPointNearLine(p.X, p.Y);
    }

    public static bool IsPointNearLine(float x, float y, float x1, float y1, float x2, float y2)
    {
      // Within Geometry.Deviation pixels of the segment.
      float dx = x2 - x1, dy = y2 - y1, len = dx * dx + dy * dy;
      // t projects the point onto the segment and is clamped to 0..1, so points past an end are
      // measured to that end; a zero-length segment is treated as its single point.
      float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - x1) * dx + (y - y1) * dy) / len));
      float px = x1 + t * dx - x, py = y1 + t * dy - y;
      // Comparing squared distances avoids a square root. For example, segment (0,0)-(10,0) and
      // point (15,3) give t = 1.5, clamped to 1, so the squared distance is 5² + 3² = 34.
      return px * px + py * py <= Geometry.Deviation * Geometry.Deviation;
    }
  }
}
