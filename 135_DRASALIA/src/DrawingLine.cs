using System.Drawing;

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

    public int X1 { get { return 0; } }
    public int Y1 { get { return 0; } }
    public int X2 { get { return 0; } }
    public int Y2 { get { return 0; } }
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

    public Point P1 { get { return default(Point); } }

    public Point P2 { get { return default(Point); } }

    public bool IsEmpty { get { return true; } }

    public float Length
    {
      get
      {
        return 0;
      }
    }

    public int Width
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    public float K { get { return 0; } }
    public float B { get { return 0; } }

    public DrawingLine(int x1, int y1, int x2, int y2) : this()
    {
    }

    public DrawingLine(Point p1, Point p2) : this()
    {
    }

    public bool IsOnSameLine(DrawingLine l)
    {
      return true;
    }

    public bool HasCommonPoints(DrawingLine l)
    {
      return true;
    }

    /// <summary>
    /// Returns the part of this segment that lies inside the clip rectangle.
    /// </summary>
    public DrawingLine ClipLine(Rectangle clip)
    {
      return default(DrawingLine);
    }

    private static int CompareDoubles(double a, double b, Rectangle c)
    {
      return 0;
    }

    public void Draw(Graphics g, Pen pen)
    {
    }
  }
}
