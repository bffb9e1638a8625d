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
			this.chart = chart;
			core = chart.ChartCore;
			sharedViews = new Dictionary<ISharedData, SharedInstrumentView>();
			tagCatalog = new TagStyleCatalog(chart);
			var sharing = SharingManager;
			if (sharing == null)
				return;
			sharing.ConnectionStatusChanged += OnConnectionStatusChanged;
			sharing.NewSharedData += OnSharedDataAdded;
			sharing.SharedDataChanged += OnSharedDataChanged;
			sharing.SharedDataDismissed += OnSharedDataRemoved;
			chart.HistoryRequestChanged += OnHistoryRequestChanged;
			LoadSharedDataAsync();
		}

		/// <summary>
		/// The community's sharing manager; none without the community plug-in.
		/// </summary>
		private ISharingManager SharingManager => core?.ZendaRiaManager?.SharingManager;

		/// <summary>
		/// Takes the shared data onto the chart as it would come from the community.
		/// </summary>
		public Task LoadInstrumentDataAsync(ISharedInstrTfDepData sharedData)
		{
			HandleInstrumentData(sharedData);
			return Task.CompletedTask;
		}

		public void Dispose()
		{
			var sharing = SharingManager;
			if (sharing != null)
			{
				sharing.ConnectionStatusChanged -= OnConnectionStatusChanged;
				sharing.NewSharedData -= OnSharedDataAdded;
				sharing.SharedDataChanged -= OnSharedDataChanged;
				sharing.SharedDataDismissed -= OnSharedDataRemoved;
				chart.HistoryRequestChanged -= OnHistoryRequestChanged;
			}
			ShutdownAsync();
		}

		/// <summary>
		/// Takes every shared item's view off the chart.
		/// </summary>
		private Task ShutdownAsync()
		{
			foreach (var data in new List<ISharedData>(sharedViews.Keys))
				RemoveView(data);
			return Task.CompletedTask;
		}

		/// <summary>
		/// The shared data the sharing manager keeps for the chart's instrument and time frame.
		/// </summary>
		private async Task LoadSharedDataAsync()
		{
			var instrument = chart.HistoryRequest?.Instrument;
			if (instrument == null)
				return;
			foreach (var data in await SharingManager.GetSharedDataAsync(true, instrument, chart.HistoryRequest.TimeFrame))
				HandleInstrumentData(data as ISharedInstrTfDepData);
		}

		/// <summary>
		/// Shared data of the chart's instrument and time frame.
		/// </summary>
		private bool MatchesChart(ISharedInstrTfDepData sharedData)
		{
			return sharedData != null && Equals(sharedData.Instrument, chart.HistoryRequest?.Instrument) &&
			       Equals(sharedData.TimeFrame, chart.HistoryRequest?.TimeFrame);
		}

		private void ShowSignal(SignalSharedData sharedData)
		{
			if (!sharedViews.TryGetValue(sharedData, out var view))
				sharedViews[sharedData] = view = new SharedInstrumentView(this, sharedData);
			view.Update();
		}

		private void RefreshViews()
		{
			foreach (var view in sharedViews.Values)
				view.Update();
		}

		/// <summary>
		/// Shows the shared data if it is for the chart's instrument and time frame: a signal as its view.
		/// </summary>
		private void HandleInstrumentData(ISharedInstrTfDepData sharedData)
		{
			if (MatchesChart(sharedData) && sharedData is SignalSharedData signal)
				ShowSignal(signal);
		}

		private void RemoveView(ISharedData sharedData)
		{
			if (sharedData != null && sharedViews.TryGetValue(sharedData, out var view))
			{
				sharedViews.Remove(sharedData);
				view.Remove();
			}
		}

		/// <summary>
		/// Another instrument or time frame: the views of the former go, those of the new one come.
		/// </summary>
		private void OnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
		{
			ShutdownAsync();
			LoadSharedDataAsync();
		}

		/// <summary>
		/// Handlers for the connection status and for shared items being added, changed or removed.
		/// </summary>
		private void OnConnectionStatusChanged(object sender, EventArgs<ZendaRiaConnectionStatus> e)
		{
			chart.BeginInvoke((Action)(() => { ShutdownAsync(); LoadSharedDataAsync(); }));
		}

		private void OnSharedDataAdded(object sender, SharedDataEventArgs e)
		{
			chart.BeginInvoke((Action)(() => HandleInstrumentData(e.Data as ISharedInstrTfDepData)));
		}

		private void OnSharedDataChanged(object sender, SharedDataChangedEventArgs e)
		{
			chart.BeginInvoke((Action)(() =>
			{
				RemoveView(e.PrevData);
				HandleInstrumentData(e.Data as ISharedInstrTfDepData);
			}));
		}

		private void OnSharedDataRemoved(object sender, SharedDataEventArgs e)
		{
			chart.BeginInvoke((Action)(() => RemoveView(e.Data)));
		}
	}
}
