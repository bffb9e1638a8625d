using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
	/// <summary>
	/// A bar of a secondary series: its open, high, low and close, and its price (Data) from the series' price
	/// calculator.
	/// </summary>
	public class SecondaryTickBar : CandleBar
	{
		private double data;

		public SecondaryTickBar(decimal open, decimal high, decimal low, decimal close, DateTime date)
			: base(date, (double)open, (double)high, (double)low, (double)close)
		{
		}

		/// <summary>
		/// The bar's price from the series' price calculator; 0 until it is calculated.
		/// </summary>
		public override double Data
		{
			get { return data; }
			set { data = value; }
		}
	}

	public partial class TickBar
	{
		/// <summary>
		/// A copy of the bar of its own type, its tags shared.
		/// </summary>
		public static T Clone<T>(T bar) where T : TickBar
		{
			return (T)Clone((TickBar)bar);
		}

		/// <summary>
		/// A copy of the bar with its prices negated (the inverted chart's value space), high and low swapped.
		/// </summary>
		public static TickBar Invert(TickBar bar)
		{
			TickBar inverted = Clone(bar);
			inverted.Value = -bar.Value;
			if (bar is SecondaryTickBar)
				inverted.Data = -bar.Data;
			var candle = inverted as CandleBar;
			if (candle != null)
			{
				candle.Open = -((CandleBar)bar).Open;
				candle.High = -((CandleBar)bar).Low;
				candle.Low = -((CandleBar)bar).High;
			}
			return inverted;
		}
	}

	/// <summary>
	/// Paints a data chart on a panel. A master series carries its renderer as a tag, for the series drawn against it.
	/// </summary>
	public abstract class TargetRenderer : Tag
	{
		public abstract void Render(ChartPanel pnl, DataChart data, PaintEventArgs e);
	}

	/// <summary>
	/// The renderer a series depending on the master uses: the one the master carries, none else.
	/// </summary>
	public class DependentTargetRendererTag : Tag
	{
		public readonly TargetRenderer TargetRenderer;

		public DependentTargetRendererTag(DataChart master)
		{
			TargetRenderer = master?.GetTag<TargetRenderer>();
		}
	}

	/// <summary>
	/// The default renderer of each kind of series.
	/// </summary>
	public static class Map<T> where T : DataChart
	{
		public static TargetRenderer obj = new SecondaryDataChartRenderer();
	}

	/// <summary>
	/// Paints a secondary series as its behaviour paints a series: a line through the prices (Data) of its visible
	/// bars (slack coefficients and inversion applied), in its tick appearance and the pen of its drawing properties.
	/// </summary>
	internal sealed class SecondaryDataChartRenderer : TargetRenderer
	{
		public override void Render(ChartPanel pnl, DataChart data, PaintEventArgs e)
		{
			var secondary = data as SecondaryDataChart;
			var visual = new DataChart { Period = data.Period };
			foreach (Tag tag in (IList)data.Tags)
				visual.AddTag(tag);
			for (int r = 0; r < data.Count; r++)
			{
				TickBar bar = (secondary != null ? secondary.GetVisual(r, pnl) : null) ?? data.Get(r);
				visual.Add(new TickBar(bar.Date, bar.Data));
			}
			(data.Behavior ?? DataChartBehavior.Default).Paint(visual, pnl, e);
		}
	}

	public enum BoundingExtensionType
	{
		None,
		Constant,
		Percent
	}

	public partial class ChartPanel
	{
		/// <summary>
		/// How far a secondary bar's open moves toward its close, and its close toward the new open (0: not at all).
		/// </summary>
		public double SlackCoefOpen;
		public double SlackCoefClose;

		/// <summary>
		/// How a series' horizontal bounds are widened: by half a bar each side, or by BoundingExtension percent.
		/// </summary>
		public BoundingExtensionType BoundingExtensionType;
		public double BoundingExtension;

		/// <summary>
		/// The first data chart among the panel's objects.
		/// </summary>
		public DataChart TopMostDataChart => Objects.OfType<DataChart>().FirstOrDefault();
	}

	public partial class MarketChart
	{
		/// <summary>
		/// The last value (close) of the chart's master series, NaN without bars.
		/// </summary>
		public double CloseValue => MasterDataChart != null && MasterDataChart.Count > 0 ? MasterDataChart.Get(MasterDataChart.Count - 1).Value : double.NaN;

		/// <summary>
		/// The time of the master series' last bar.
		/// </summary>
		public DateTime DT => MasterDataChart != null && MasterDataChart.Count > 0 ? MasterDataChart.Get(MasterDataChart.Count - 1).Date : DateTime.MinValue;
	}

	public partial class SecondaryDataChart
	{
		/// <summary>
		/// The bar at the index with the slack coefficients applied (candles only).
		/// </summary>
		private TickBar getSlackAppliedItem(int r, double coefOpen, double coefClose)
		{
			TickBar bar = Get(r);
			var secondary = bar as SecondaryTickBar;
			return secondary != null ? applySlackCoeff(secondary, coefOpen, coefClose) : bar;
		}
	}
}
