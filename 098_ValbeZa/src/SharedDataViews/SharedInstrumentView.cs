using System;
using System.Linq;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using SharedData.Models;
using ZendaRiaBridge;

namespace SharedDataViews
{
	/// <summary>
	/// Draws one shared signal on the chart that belongs to its connector.
	/// </summary>
	internal class SharedInstrumentView
	{
		private readonly ZendaRiaConnector connector;
		private readonly SignalSharedData sharedData;
		private IDrawObject drawing;

		public SharedInstrumentView(ZendaRiaConnector connector, SignalSharedData sharedData)
		{
			this.connector = connector;
			this.sharedData = sharedData;
		}

		/// <summary>
		/// The price the chart shows at the time: the close of the last bar up to it (NaN before the bars).
		/// </summary>
		private double ToChartValue(DateTime time)
		{
			var bar = connector.chart.Bars?.LastOrDefault(b => b.Timestamp <= time);
			return bar?.Close ?? double.NaN;
		}

		internal void Update()
		{
			if (IsShownOn(connector.chart))
				ApplyToChart(connector.chart);
		}

		/// <summary>
		/// Takes the signal's drawing off the chart.
		/// </summary>
		internal void Remove()
		{
			if (drawing != null)
				connector.chart.RemoveDrawObject(drawing);
			drawing = null;
		}

		public override string ToString()
		{
			return sharedData.BuildLabel();
		}

		/// <summary>
		/// An arrow at the signal's time, at its price (or the chart's price then): up for a long, down for a short,
		/// in the signal's colour, tagged with the signal's key.
		/// </summary>
		private void ApplyToChart(CtlChart chart)
		{
			var time = sharedData.CreateTimestampInLocalTimeZone;
			var price = sharedData.Limit() ?? ToChartValue(time);
			var color = sharedData.Color.IsEmpty ? sharedData.SymbolColor : sharedData.Color;
			Remove();
			if (sharedData.Kind() == SignalType.Short)
				drawing = chart.AddDrawingArrowDown(0, null, sharedData.BuildKey(), false, time, price, color, null, true);
			else
				drawing = chart.AddDrawingArrowUp(0, null, sharedData.BuildKey(), false, time, price, color, null, true);
		}

		/// <summary>
		/// Every chart is treated as showing this signal.
		/// </summary>
		private bool IsShownOn(CtlChart chart)
		{
			return true;
		}
	}
}
