/*
 * A Tag with one Pen per order-link kind, a Radius, static read-only two-pixel default pens and a
 * shared Default instance.
 */
using System.Drawing;
using ValbeZa.Helper;

namespace DRASALIA.Tags
{
	public class TagChartOrderConnectionAppearance : Tag
	{
		public Pen IfDoneLine;
		public Pen OCOLine;
		public Pen OROLine;
		public Pen ComboStrategyLine;
		public static readonly Pen DefaultIfDoneLine = new Pen(DefaultColors.Green, 2);
		public static readonly Pen DefaultOCOLine = new Pen(DefaultColors.Red, 2);
		public static readonly Pen DefaultOROLine = new Pen(Color.Blue, 2);
		/// <summary>
		/// DashPattern lengths scale by pen width, so {2, 2} at width 2 draws four pixels, then
		/// skips four.
		/// </summary>
		public static readonly Pen DefaultComboStrategyLine = new Pen(Color.DarkOrange, 2)
		{
			DashPattern = new float[]{2, 2}
		};
		
		public int Radius;
		public static readonly TagChartOrderConnectionAppearance Default = new TagChartOrderConnectionAppearance();
	}
}
