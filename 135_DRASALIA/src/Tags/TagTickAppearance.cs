using ValbeZa.API;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace DRASALIA.Tags
{
	/// <summary>
	/// Base style for tick or line series. It offers per-segment Paint and a multi-line Paint.
	/// </summary>
	public partial class TagTickAppearance : Tag
	{
		/// <summary>
		/// Ready-made instances built on the stock white and black pens. Stock pens are shared
		/// across the whole process and cannot be changed or disposed.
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
		}

		private Pen GetPen(bool up, bool isPartial)
		{
			return null;
		}

		public static TagTickAppearance GetDefault(object pnl)
		{
			return null;
		}

		/// <summary>
		/// Draws one segment between (x1,y1) and (x2,y2). The zero parameter is the baseline pixel,
		/// used by styles such as bars.
		/// </summary>
		public virtual void Paint(Graphics g, bool isUp, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}

		/// <summary>
		/// Draws the whole series in one call. The return value tells whether painting was handled.
		/// The base version returns false.
		/// </summary>
		public virtual bool Paint(Graphics g, List<Line> lines, int zero, ChartPanel pnl)
		{
			return false;
		}

		/// <summary>
		/// The base style returns false, so callers fall back to per-segment Paint. Subclasses that
		/// override the list Paint also return true here.
		/// </summary>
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

		/// <summary>
		/// Returns true to match the list Paint override, so the chart draws the series in one
		/// pass.
		/// </summary>
		public override bool IsSupportMultiLinesPaint()
		{
			return true;
		}

		public override bool Paint(Graphics g, List<Line> lines, int zero, ChartPanel pnl)
		{
			return true;
		}
	}

	/// <summary>
	/// Line view that fills the area under the series with Brush.
	/// </summary>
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
		/// <summary>
		/// Backing field for IsAdaptiveWidth.
		/// </summary>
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

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}

	public class TagTickAppearanceBlock : TagTickAppearance
	{
		public object Fill;

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}

	public class TagTickAppearanceCross : TagTickAppearance
	{
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}

	public class TagTickAppearanceDot : TagTickAppearance
	{
		public object Fill;

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}

	public class TagTickAppearanceHash : TagTickAppearance
	{
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}

	public class TagTickAppearanceSquare : TagTickAppearance
	{
		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}

	/// <summary>
	/// Horizontal-line style. It keeps its own references to the data source and panel it draws
	/// against.
	/// </summary>
	public class TagTickAppearanceHLine : TagTickAppearance
	{
		public DataChart Source;
		public ChartPanel Panel;

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
		{
		}
	}
}
