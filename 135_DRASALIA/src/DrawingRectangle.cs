/*
 * Wraps a Rectangle whose sides may be negative, and draws or fills it after normalizing to
 * positive sides; a null pen or brush draws nothing.
 */
using System;
using System.Drawing;

namespace DRASALIA
{
  public struct DrawingRectangle
  {
    private Rectangle _rectangle;

    public DrawingRectangle(int x, int y, int width, int height) : this(new Rectangle(x, y, width, height))
    {
    }

    public DrawingRectangle(Rectangle rectangle) : this()
    {
      _rectangle = rectangle;
    }

    private RectangleF Normalize(RectangleF r)
    {
      // A negative width or height turns into a rectangle of the same corners with positive sides.
      float left = Math.Min(r.Left, r.Right), top = Math.Min(r.Top, r.Bottom);
      // For x 10 and width -4, Left is 10 and Right is 6, so the result has left 6 and width 4.
      return new RectangleF(left, top, Math.Abs(r.Width), Math.Abs(r.Height));
    }

    public void Draw(Graphics graphics, Pen pen)
    {
      // The Rectangle converts implicitly to RectangleF here.
      RectangleF r = Normalize(_rectangle);
      if (pen != null)
        graphics.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
    }

    public void Fill(Graphics graphics, Brush brush)
    {
      if (brush != null)
        graphics.FillRectangle(brush, Normalize(_rectangle));
    }
  }
}
