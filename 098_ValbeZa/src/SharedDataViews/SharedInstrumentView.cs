using System;
using ValbeZa.ChartManager;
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

		public SharedInstrumentView(ZendaRiaConnector connector, SignalSharedData sharedData)
		{
		}

		private double ToChartValue(DateTime time)
		{
			return 0;
		}

		internal void Update()
		{
		}

		public override string ToString()
		{
			return null;
		}

		private void ApplyToChart(CtlChart chart)
		{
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
