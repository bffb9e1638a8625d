/*
 * Defines an abstract candle painter, a Tag whose Paint gets a Graphics surface, a panel, a
 * candle, both appearance objects, a partial flag and integer coordinates, plus two subclasses:
 * one keeping private bool, double and int state fields, the other exposing a public BoxSize.
 */
using System.Drawing;

namespace DRASALIA.Tags
{
	public abstract class TagCandleDraw : Tag
	{
		public abstract void Paint(Graphics g, ChartPanel panel, CandleBar candle, TagCandleAppearance ap, TagTickAppearance ta, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c);

		/// <summary>
		/// The base body does nothing, so calling it on a subclass that does not override it has no
		/// effect.
		/// </summary>
		public virtual void RestoreState(DataChart data, int @record)
		{
		}
	}

	public class TagKagiCandleDraw : TagCandleDraw
	{
		private bool isBull;
		private double lastLevel;
		private bool isInitialized;
		private int currentLineWidth;
		private int otherLineWidth;

		public override void RestoreState(DataChart data, int @record)
		{
		}

		public override void Paint(Graphics g, ChartPanel panel, CandleBar candle, TagCandleAppearance ap, TagTickAppearance ta, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}

		private void UpdateLineWidths(CandleBar candle)
		{
		}

		private void UpdateState(CandleBar candle)
		{
		}

		private void ResetLineWidths()
		{
		}
	}

	public class TagPointFigureCandleDraw : TagCandleDraw
	{
		public double BoxSize;

		public override void Paint(Graphics g, ChartPanel panel, CandleBar candle, TagCandleAppearance ap, TagTickAppearance ta, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}
	}
}
