/*
 * Keeps a RectangleF whose width or height may be negative and draws or fills it after
 * normalizing, so the corners stay put and the sides turn positive; a null pen or brush draws
 * nothing.
 */
using System;
using System.Drawing;

namespace DRASALIA
{
  public struct DrawingRectangleF
  {
    private RectangleF _rectangle;

    public DrawingRectangleF(float x, float y, float width, float height) : this(new RectangleF(x, y, width, height))
    {
    }

    public DrawingRectangleF(RectangleF rectangleF) : this()
    {
      _rectangle = rectangleF;
    }

    private RectangleF Normalize(RectangleF r)
    {
      // A negative width or height turns into a rectangle of the same corners with positive sides.
      float left = Math.Min(r.Left, r.Right), top = Math.Min(r.Top, r.Bottom);
      // For y 5 and height -3, Top is 5 and Bottom is 2, so the result has top 2 and height 3.
      return new RectangleF(left, top, Math.Abs(r.Width), Math.Abs(r.Height));
    }

    public void Draw(Graphics graphics, Pen pen)
    {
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
