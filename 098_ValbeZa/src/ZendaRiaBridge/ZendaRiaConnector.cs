using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ChartTagStyles;
using SharedData.Models;
using SharedDataViews;

namespace ZendaRiaBridge
{
	/// <summary>
	/// Links the chart to signals shared through ZendaRia and keeps one view per shared item.
	/// </summary>
	internal sealed class ZendaRiaConnector : IDisposable
	{
		/// <summary>
		/// Keyed by the shared item itself, so each shared item maps to at most one view.
		/// </summary>
		private readonly Dictionary<ISharedData, SharedInstrumentView> sharedViews;
		internal readonly TagStyleCatalog tagCatalog;
		internal readonly CtlChart chart;
		private readonly ICore core;

		internal ZendaRiaConnector(CtlChart chart)
		{
		}

		public Task LoadInstrumentDataAsync(ISharedInstrTfDepData sharedData)
		{
			return null;
		}

		public void Dispose()
		{
		}

		private Task ShutdownAsync()
		{
			return null;
		}

		private Task LoadSharedDataAsync()
		{
			return null;
		}

		/// <summary>
		/// Every shared item is treated as matching this chart.
		/// </summary>
		private bool MatchesChart(ISharedInstrTfDepData sharedData)
		{
			return true;
		}

		private void ShowSignal(SignalSharedData sharedData)
		{
		}

		private void RefreshViews()
		{
		}

		private void HandleInstrumentData(ISharedInstrTfDepData sharedData)
		{
		}

		/// <summary>
		/// Handlers for the connection status and for shared items being added, changed or removed.
		/// </summary>
		private void OnConnectionStatusChanged(object sender, EventArgs<ZendaRiaConnectionStatus> e)
		{
		}

		private void OnSharedDataAdded(object sender, SharedDataEventArgs e)
		{
		}

		private void OnSharedDataChanged(object sender, SharedDataChangedEventArgs e)
		{
		}

		private void OnSharedDataRemoved(object sender, SharedDataEventArgs e)
		{
		}
	}
}
