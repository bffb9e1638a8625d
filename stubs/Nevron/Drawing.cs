// Stand-in for the Nevron drawing library (not served by any package registry): the drawing values
// the parts set on controls (stored only) and a font description.
using System;
using System.Drawing;

namespace Nevron.Drawing
{
	public enum ContentAlignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public enum FillStyle
	{
		None,
		Solid
	}

	public enum ImageFillMode
	{
		None,
		DiagonalDownRightBlue
	}

	[Flags]
	public enum SideFlags
	{
		None = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		All = 15
	}

	/// <summary>Margins in pixels, one for each side.</summary>
	public struct Margins
	{
		public Margins(int left, int top, int right, int bottom)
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
	}
}
