// Stand-in for the Nevron UI toolkit (not served by any package registry): the shared UI values
// of the Nevron.UI namespace.
using System.Windows.Forms;

namespace Nevron.UI
{
	public enum ArrangeDirection
	{
		LeftRight,
		TopBottom
	}

	/// <summary>The nine alignments, with WinForms' values.</summary>
	public enum ContentAlignment
	{
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 4,
		MiddleLeft = 16,
		MiddleCenter = 32,
		MiddleRight = 64,
		BottomLeft = 256,
		BottomCenter = 512,
		BottomRight = 1024
	}

	public enum ELayoutUnit
	{
		Pixel
	}

	public enum GradientMode
	{
		None
	}

	public enum HotKeyPrefix
	{
		None,
		Show,
		Hide
	}

	public enum ItemState
	{
		Normal
	}

	public enum PredefinedColor
	{
		None,
		Control,
		Window
	}

	/// <summary>Padding in pixels, one for each side.</summary>
	public struct NPadding
	{
		public NPadding(int all) : this(all, all, all, all)
		{
		}

		public NPadding(string name, double left, double top, double right, double bottom, ELayoutUnit unit)
			: this((int)left, (int)top, (int)right, (int)bottom)
		{
		}

		public NPadding(int left, int top, int right, int bottom)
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

		public static implicit operator Padding(NPadding p)
		{
			return new Padding(p.Left, p.Top, p.Right, p.Bottom);
		}

		public static implicit operator NPadding(Padding p)
		{
			return new NPadding(p.Left, p.Top, p.Right, p.Bottom);
		}
	}
}
