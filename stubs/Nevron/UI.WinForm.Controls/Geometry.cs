// Stand-in for the Nevron UI toolkit (not served by any package registry): the float geometry
// values of the Controls namespace, with conversions to and from their System.Drawing counterparts.
using System.Drawing;

namespace Nevron.UI.WinForm.Controls
{
	public struct NPointF
	{
		public NPointF(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}

		public float X;
		public float Y;

		public static implicit operator PointF(NPointF p)
		{
			return new PointF(p.X, p.Y);
		}

		public static implicit operator NPointF(PointF p)
		{
			return new NPointF(p.X, p.Y);
		}
	}

	public struct NSizeF
	{
		public NSizeF(float width, float height)
		{
			this.Width = width;
			this.Height = height;
		}

		public float Width;
		public float Height;

		public static implicit operator SizeF(NSizeF s)
		{
			return new SizeF(s.Width, s.Height);
		}

		public static implicit operator NSizeF(SizeF s)
		{
			return new NSizeF(s.Width, s.Height);
		}
	}

	public struct NRectangleF
	{
		public NRectangleF(float x, float y, float width, float height)
		{
			this.X = x;
			this.Y = y;
			this.Width = width;
			this.Height = height;
		}

		public float X;
		public float Y;
		public float Width;
		public float Height;

		public float Left { get { return this.X; } }
		public float Top { get { return this.Y; } }
		public float Right { get { return this.X + this.Width; } }
		public float Bottom { get { return this.Y + this.Height; } }

		public static implicit operator RectangleF(NRectangleF r)
		{
			return new RectangleF(r.X, r.Y, r.Width, r.Height);
		}

		public static implicit operator NRectangleF(RectangleF r)
		{
			return new NRectangleF(r.X, r.Y, r.Width, r.Height);
		}
	}
}
