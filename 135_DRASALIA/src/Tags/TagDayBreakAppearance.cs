/*
 * A Tag holding a read-only line Pen, with static pen factories, a shared DefaultLine, a Default
 * instance and an overridable DrawLine given a chart, a Graphics and four edge coordinates.
 */
using System.Drawing;

namespace DRASALIA.Tags
{
	public class TagDayBreakAppearance : Tag
	{
		public readonly Pen Line;

		public static Pen CreateDefaultLine()
		{
			return null;
		}

		public static Pen CreateLine(Color color)
		{
			return null;
		}

		public static Pen DefaultLine = CreateDefaultLine();
		public static TagDayBreakAppearance Default = new TagDayBreakAppearance(CreateDefaultLine());

		public TagDayBreakAppearance(Pen line)
		{
		}

		public virtual void DrawLine(MarketChart marketChart, Graphics g, int l, int t, int r, int b)
		{
		}
	}
}
