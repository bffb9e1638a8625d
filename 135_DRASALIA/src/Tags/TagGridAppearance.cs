/*
 * A Tag carrying a read-only line Pen, static pen factories, a DefaultLine, a Default instance
 * built from it, and an overridable DrawLine given a chart, a Graphics and four edges.
 */
using System.Drawing;

namespace DRASALIA.Tags
{
	public class TagGridAppearance : Tag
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
		public static TagGridAppearance Default = new TagGridAppearance(DefaultLine);

		public TagGridAppearance(Pen line)
		{
		}

		public virtual void DrawLine(MarketChart marketChart, Graphics g, int l, int t, int r, int b)
		{
		}
	}
}
