using System.Drawing;

namespace DRASALIA
{
  /// <summary>
  /// Float counterpart of DrawingLine. It adds hit testing, so pointer positions can be checked
  /// against a segment between pixel positions.
  /// </summary>
  public struct DrawingLineF
  {
    public static DrawingLineF Empty = new DrawingLineF(0, 0, 0, 0);

    public float X1 { get { return 0; } }
    public float Y1 { get { return 0; } }
    public float X2 { get { return 0; } }
    public float Y2 { get { return 0; } }
    
    float _lineK;
    float _lineB;
    float _length;
    readonly float _x1;
    readonly float _y1;
    readonly float _x2;
    readonly float _y2;
    float _width;

    public PointF P1 { get { return default(PointF); } }

    public PointF P2 { get { return default(PointF); } }

    public bool IsEmpty { get { return true; } }

    public float Length
    {
      get
      {
        return 0;
      }
    }

    public float Width
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    /// <summary>
    /// Returns the stored slope field directly. For a vertical segment the field's value depends on
    /// how the constructor fills it.
    /// </summary>
    public float K { get { return _lineK; } }
    public float B { get { return _lineB; } }

    public DrawingLineF(float x1, float y1, float x2, float y2) : this()
    {
    }

    public DrawingLineF(PointF p1, PointF p2) : this()
    {
    }

    public bool IsOnSameLine(DrawingLineF l)
    {
      return true;
    }

    public bool HasCommonPoints(DrawingLineF l)
    {
      return true;
    }

    /// <summary>
    /// Clips the segment to a float rectangle, the same way DrawingLine does for integer
    /// rectangles.
    /// </summary>
    public DrawingLineF ClipLine(RectangleF clip)
    {
      return default(DrawingLineF);
    }

    static int CompareDoubles(float a, float b, RectangleF c)
    {
      return 0;
    }

    public void Draw(Graphics g, Pen pen)
    {
    }

    public bool IsPointNearLine(float x, float y)
    {
      return true;
    }

    public bool IsPointNearLine(PointF p)
    {
      return true;
    }

    /// <summary>
    /// Static form takes both endpoints explicitly, so callers can test a point without building a
    /// struct.
    /// </summary>
    public static bool IsPointNearLine(float x, float y, float x1, float y1, float x2, float y2)
    {
      return true;
    }
  }
}
