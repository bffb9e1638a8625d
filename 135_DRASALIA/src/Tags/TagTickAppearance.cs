/*
 * Draws chart values as tick shapes. The Bar, Block, Cross, Dot, Hash, Square and HLine subclasses
 * override the single-value Paint and place their shape around (x2, y2), and each picks its pen
 * through the base GetPen. The filled bar and block use zero as their baseline. LineView and
 * MountenView instead answer true from IsSupportMultiLinesPaint and override the overload that
 * takes a list of lines and a ChartPanel.
 */
using System;
using ValbeZa.API;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace DRASALIA.Tags
{
	public partial class TagTickAppearance : Tag
	{
		/// <summary>
		/// The static constructor builds these with only Line set, to the shared Pens.White or
		/// Pens.Black, so GetPen returns that one colour for every up, down and partial case.
		/// </summary>
		private static readonly TagTickAppearance whiteDefault;
		private static readonly TagTickAppearance blackDefault;
		public Pen Line;
		public Pen LineDown;
		public Pen PartialLineUp;
		public Pen PartialLineDown;

		static TagTickAppearance()
		{
			whiteDefault = new TagTickAppearance(Pens.White);
			blackDefault = new TagTickAppearance(Pens.Black);
		}

		public TagTickAppearance()
		{
		}

		public TagTickAppearance(Pen line)
		{
			Line = line;
		}

		/// <summary>
		/// A partial tick takes the partial pen for its direction, and a plain down tick takes
		/// LineDown; a plain up tick gets no special pen. Any null falls back to Line, then to
		/// Pens.Black, so with only Line set, a partial up tick and a plain down tick both draw
		/// with Line.
		/// </summary>
		protected Pen GetPen(bool up, bool isPartial)
		{
			Pen pen = isPartial ? (up ? PartialLineUp : PartialLineDown) : (up ? null : LineDown);
			return pen ?? Line ?? Pens.Black;
		}

		public static TagTickAppearance GetDefault(object pnl)
		{
			return null;
		}

		/// <summary>
		/// The chosen pen joins (x1, y1) to (x2, y2); zero is not used by this shape.
		/// </summary>
		public virtual void Paint(Graphics g, bool isUp, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			g.DrawLine(GetPen(isUp, isPartial), x1, y1, x2, y2);
		}

		/// <summary>
		/// The base returns false; the subclasses that answer true from IsSupportMultiLinesPaint
		/// override it.
		/// </summary>
		public virtual bool Paint(Graphics g, List<Line> lines, int zero, ChartPanel pnl)
		{
			return false;
		}

		public virtual bool IsSupportMultiLinesPaint()
		{
			return false;
		}
	}

	public class TagTickAppearanceLineView : TagTickAppearance
	{
		public TagTickAppearanceLineView()
		{}
				
		public TagTickAppearanceLineView(object chart)
		{
		}

		public override bool IsSupportMultiLinesPaint()
		{
			return true;
		}

		public override bool Paint(Graphics g, List<Line> lines, int zero, ChartPanel pnl)
		{
			return true;
		}
	}

	public class TagTickAppearanceMountenView : TagTickAppearance
	{
		public Brush Brush;

		public override bool IsSupportMultiLinesPaint()
		{
			return true;
		}

		public override bool Paint(Graphics g, List<Line> lines, int zero, ChartPanel pnl)
		{
			return true;
		}

	}

	public class TagTickAppearanceBar : TagTickAppearance
	{
		private bool isAdaptiveWidth;

		public bool IsAdaptiveWidth
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// A bar from the zero line to the value at x2, half a column wide (at least the pen's width).
		/// </summary>
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			Pen pen = GetPen(up, isPartial);
			// The width is half the column spacing but never below the pen width: a pen of width 1
			// with x1 = 10 and x2 = 30 gives w = 10, so the bar runs from x 25 to 35.
			int w = Math.Max((int)pen.Width, IsAdaptiveWidth ? Math.Abs(x2 - x1) / 2 : 0);
			// The bar spans between the value and zero, whichever is higher on screen, with a
			// height of at least 1 so a value on the zero line still shows; the using block
			// disposes the brush after the fill.
			using (var brush = new SolidBrush(pen.Color))
				g.FillRectangle(brush, x2 - w / 2, Math.Min(y2, zero), Math.Max(1, w), Math.Max(1, Math.Abs(zero - y2)));
		}
	}

	public class TagTickAppearanceBlock : TagTickAppearance
	{
		public object Fill;

		/// <summary>
		/// A block from the zero line to the value, the column's whole width, in Fill or the pen's colour.
		/// </summary>
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			// Making the block one pixel narrower than the column spacing leaves a gap between
			// neighbours: x1 = 10 and x2 = 30 give w = 19 and a block from 21 to 40.
			int w = Math.Max(1, Math.Abs(x2 - x1) - 1);
			// Fill is used only if it is a Brush; any other value, or null, falls back to a solid
			// brush in the pen's colour.
			var brush = Fill as Brush ?? new SolidBrush(GetPen(up, isPartial).Color);
			g.FillRectangle(brush, x2 - w / 2, Math.Min(y2, zero), w, Math.Max(1, Math.Abs(zero - y2)));
		}
	}

	public class TagTickAppearanceCross : TagTickAppearance
	{
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			Pen pen = GetPen(up, isPartial);
			g.DrawLine(pen, x2 - 3, y2 - 3, x2 + 3, y2 + 3);
			g.DrawLine(pen, x2 - 3, y2 + 3, x2 + 3, y2 - 3);
		}
	}

	public class TagTickAppearanceDot : TagTickAppearance
	{
		public object Fill;

		/// <summary>
		/// A round dot at the value, a pen's width wider than the pen.
		/// </summary>
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			// The (int) cast truncates, so a pen of width 1.5 gives r = 2 and a pen of width 3
			// gives r = 4; the dot is 2r across.
			int r = Math.Max(2, (int)GetPen(up, isPartial).Width + 1);
			var brush = Fill as Brush ?? new SolidBrush(GetPen(up, isPartial).Color);
			g.FillEllipse(brush, x2 - r, y2 - r, 2 * r, 2 * r);
		}
	}

	public class TagTickAppearanceHash : TagTickAppearance
	{
		/// <summary>
		/// A dash across the column at the value.
		/// </summary>
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			// The dash is at least 4 pixels wide: x1 = 10 and x2 = 30 give w = 10, a dash from 25
			// to 35.
			int w = Math.Max(4, Math.Abs(x2 - x1) / 2);
			g.DrawLine(GetPen(up, isPartial), x2 - w / 2, y2, x2 + w / 2, y2);
		}
	}

	public class TagTickAppearanceSquare : TagTickAppearance
	{
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			int r = Math.Max(2, (int)GetPen(up, isPartial).Width + 1);
			using (var brush = new SolidBrush(GetPen(up, isPartial).Color))
				g.FillRectangle(brush, x2 - r, y2 - r, 2 * r, 2 * r);
		}
	}

	public class TagTickAppearanceHLine : TagTickAppearance
	{
		public DataChart Source;
		public ChartPanel Panel;

		/// <summary>
		/// A level from the previous bar to this one at the value.
		/// </summary>
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
			// The line uses y2 at both ends and ignores y1, so it runs horizontally from x1 to x2.
			g.DrawLine(GetPen(up, isPartial), x1, y2, x2, y2);
		}
	}
}
