/*
 * Holds the geometry for drawing a window's edges and title area. Four point pairs (topBorderLine,
 * leftBorderLine, rightBorderLine, bottomBorderLine) sit in private fields next to rectangles for
 * the title, side and bottom areas, three buttons and their images, an icon and a caption, and
 * each is handed out through an internal getter. The instance keeps a readonly FormTitleRenderer
 * reference. CalcBorderObjectSize receives a window Message by reference, so it can both read the
 * message and write into it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Helper.Unmanaged;
using ValbeZa.GuiManager.FormTitleRender;

namespace ValbeZa.GuiManager.FormTitleRender
{
	internal partial class BorderSizeCalculator
	{
		/// <summary>
		/// Readonly, so this reference can be assigned only during construction and cannot be
		/// swapped for another renderer afterwards.
		/// </summary>
		private readonly FormTitleRenderer renderer;

		/// <summary>
		/// Like borderOffset, innerBorderSize, innerBorderOffset and windowPadding, this int is
		/// readonly and stays fixed for the life of the instance, so different sizing needs a new
		/// calculator.
		/// </summary>
		private readonly int borderSize;

		private readonly int borderOffset;

		/// <summary>
		/// Not readonly, unlike the sizing ints, so it can be reassigned after construction.
		/// </summary>
		private int titleSize;

		/// <summary>
		/// A pair of Points held in a Tuple. Tuple items are read-only, so a line can only be
		/// replaced as a whole with a new Tuple and never edited in place. The other three border
		/// lines work the same way.
		/// </summary>
		private Tuple<Point, Point> topBorderLine;

		private Tuple<Point, Point> leftBorderLine;

		private Tuple<Point, Point> rightBorderLine;

		private Tuple<Point, Point> bottomBorderLine;

		/// <summary>
		/// Rectangle is a struct, so this and every Rectangle field below starts as
		/// Rectangle.Empty, with zero location and size, until something assigns it.
		/// </summary>
		private Rectangle leftTitleLineArc;

		private Rectangle rightTitleLineArc;

		private Rectangle titleRect;

		private Rectangle leftRect;

		private Rectangle rightRect;

		private Rectangle bottomRect;

		private readonly int innerBorderSize;

		private readonly int innerBorderOffset;

		/// <summary>
		/// Each of the three buttons has two rectangles: this one and a matching ...ImgRect field
		/// further down, so a button's own area and its image area are stored apart.
		/// </summary>
		private Rectangle closeButtonRect;

		private Rectangle maxButtonRect;

		private Rectangle minButtonRect;

		private Rectangle closeButtonImgRect;

		private Rectangle maxButtonImgRect;

		private Rectangle minButtonImgRect;

		private readonly int windowPadding;

		private Rectangle iconRect;

		private Rectangle titleCaptionRect;

		internal int TitleSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Tuple<Point, Point> TopBorderLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Tuple<Point, Point> LeftBorderLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Tuple<Point, Point> RightBorderLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Tuple<Point, Point> BottomBorderLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		/// <summary>
		/// Returns the stored field. Because Rectangle is a struct, the caller gets a copy, and
		/// changing that copy leaves the calculator's layout untouched. The same holds for every
		/// Rectangle getter in this class.
		/// </summary>
		internal Rectangle LeftTitleLineArc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.leftTitleLineArc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle RightTitleLineArc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rightTitleLineArc;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle TitleRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.titleRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle LeftRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.leftRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle RightRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rightRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle BottomRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.bottomRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		private int BorderExtSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		private int BorderIntSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		private int FormWindowPaddingHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		private int FPanelWindowPaddingHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal Rectangle CloseButtonRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.closeButtonRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle MaxButtonRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.maxButtonRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle MinButtonRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.minButtonRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle CloseButtonImgRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.closeButtonImgRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle MaxButtonImgRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.maxButtonImgRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle MinButtonImgRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.minButtonImgRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal int ControlBoxWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal int ControlBoxHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
		}

		internal Rectangle IconRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.iconRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		internal Rectangle TitleCaptionRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.titleCaptionRect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BorderSizeCalculator(FormTitleRenderer renderer)
		{
		}

		/// <summary>
		/// The Message is passed by reference, so any change made to m, for example to its Result
		/// or LParam, is what the caller's message holds afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CalcBorderObjectSize(ref Message m)
		{
		}

		/// <summary>
		/// The RECT is passed by reference, so it is adjusted in place in the caller's variable
		/// rather than returned as a new value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AdjustClientRect(ref RECT rect)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetupBorders()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupBorderLines()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HasIcon()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupButtonPosition()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetupTitlebarItemDimensions()
		{
		}

		/// <summary>
		/// Takes the rectangle by value, so the caller's rectangle is never modified and the result
		/// comes back only as the return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Rectangle GetAdjustedRect(Rectangle rect)
		{
			return Rectangle.Empty;
		}
	}
}
