using System.Drawing;

namespace DRASALIA
{
  /// <summary>
  /// Float version of DrawingRectangle, with the same Draw and Fill pair.
  /// </summary>
  public struct DrawingRectangleF
  {
    private RectangleF _rectangle;

    public DrawingRectangleF(float x, float y, float width, float height) : this()
    {
    }

    public DrawingRectangleF(RectangleF rectangleF) : this()
    {
    }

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
