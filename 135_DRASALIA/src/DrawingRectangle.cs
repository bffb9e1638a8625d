using System.Drawing;

namespace DRASALIA
{
  /// <summary>
  /// Wraps a Rectangle so it can be stroked or filled through one value type.
  /// </summary>
  public struct DrawingRectangle
  {
    private Rectangle _rectangle;

    public DrawingRectangle(int x, int y, int width, int height) : this()
    {
    }

    public DrawingRectangle(Rectangle rectangle) : this()
    {
    }

    /// <summary>
    /// Takes and returns a RectangleF even though the stored field is an integer Rectangle.
    /// </summary>
    private RectangleF Normalize(RectangleF r)
    {
      return default(RectangleF);
    }

    public void Draw(Graphics graphics, Pen pen)
    {
    }

    public void Fill(Graphics graphics, Brush brush)
    {
    }
  }
}
