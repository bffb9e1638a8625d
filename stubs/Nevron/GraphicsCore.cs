// Stand-in for the Nevron graphics core (not served by any package registry): the geometry
// values the parts pass around, with conversions to and from their System.Drawing counterparts.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.GraphicsCore
{
	public struct NPoint
	{
		public NPoint(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}

		public float X;
		public float Y;

		public static implicit operator Point(NPoint p)
		{
			return new Point((int)Math.Round(p.X), (int)Math.Round(p.Y));
		}

		public static implicit operator NPoint(Point p)
		{
			return new NPoint(p.X, p.Y);
		}
	}

	public struct NSize
	{
		public NSize(double width, double height)
		{
			this.Width = (int)Math.Round(width);
			this.Height = (int)Math.Round(height);
		}

		public int Width;
		public int Height;

		public static implicit operator Size(NSize s)
		{
			return new Size(s.Width, s.Height);
		}

		public static implicit operator NSize(Size s)
		{
			return new NSize(s.Width, s.Height);
		}
	}

	public struct NRectangle
	{
		public NRectangle(float x, float y, float width, float height)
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

		public static implicit operator Rectangle(NRectangle r)
		{
			return Rectangle.Round(new RectangleF(r.X, r.Y, r.Width, r.Height));
		}

		public static implicit operator NRectangle(Rectangle r)
		{
			return new NRectangle(r.X, r.Y, r.Width, r.Height);
		}
	}

	/// <summary>Margins in pixels, one for each side.</summary>
	public struct NMargins
	{
		public NMargins(int all) : this(all, all, all, all)
		{
		}

		public NMargins(int left, int top, int right, int bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public static implicit operator Padding(NMargins m)
		{
			return new Padding(m.Left, m.Top, m.Right, m.Bottom);
		}

		public static implicit operator NMargins(Padding p)
		{
			return new NMargins(p.Left, p.Top, p.Right, p.Bottom);
		}
	}
}

namespace Nevron.GraphicsCore
{
	public enum EContentAlignment
	{
		MiddleCenter
	}

	public enum EGlassRoundingMode
	{
		None,
		Full
	}

	public enum ELineAlignment
	{
		Near,
		Center,
		Far
	}
}
