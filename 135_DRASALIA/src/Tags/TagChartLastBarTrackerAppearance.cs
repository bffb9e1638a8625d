/*
 * A Tag holding two untyped fill values, a line Pen and a shared static Default.
 */
using System.Drawing;

namespace DRASALIA.Tags
{
	public class TagChartLastBarTrackerAppearance : Tag
	{
		public static TagChartLastBarTrackerAppearance Default = new TagChartLastBarTrackerAppearance();

		public object Fill;
		public object PriceOutOfChartFill;
		public Pen Line;
	}
}
