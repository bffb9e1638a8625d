using ValbeZa.Plugins;
#if UNRESOLVED_API // the namespaces of the datafeed cache and its log
using ValbeZa.Plugins.Backtesting.DataStore;
using ValbeZa.Plugins.Logging;
#endif
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace ValbeZa.API.Backtesting.DataStores
{
	internal sealed class DatafeedBarsDataStore : BarsDataStoreBase
	{
		private readonly List<int> _pendingNotifications = new List<int>();

		public DatafeedBarsDataStore(ICore core)
			: base(core)
		{
		}

		/// <summary>
		/// Loads the request's bars: from the datafeed cache first, the rest from the datafeed.
		/// </summary>
		protected override void ProcessRequest(DatafeedHistoryRequest dfRequest)
		{
#if UNRESOLVED_API // the backtester's datafeed cache (DatafeedCache, DatafeedClient.Employer, the request's Status notifications, FinalizeRequestFromProvider, GetHistory, CaptureOrdered) stands nowhere
			if (this.EnableLogging)
				Log.WarningWithSource(this.GetType(), nameof(ProcessRequest) + " START: " + dfRequest);

			#region Load from Cache

			var employ = new DatafeedClient.Employer();
			var cacheResult = DatafeedCache.HandleCacheOnRequest(dfRequest);

			// if we use the identitical in this execution status.. than this will be fired
			if (cacheResult.HadPerfectFIT)
			{
				dfRequest.Status.Notify(HistoryDownloadStatus.LicenseLimitsInPlace);
				dfRequest.Status.Notify(HistoryDownloadStatus.NoData);
				this.FinalizeRequestFromProvider(dfRequest, new List<Bar>());
				return;
			}

			if (cacheResult.GotSomeData)
			{
				if (cacheResult.Bars.Length > 0)
					dfRequest.Status.Notify(HistoryDownloadStatus.LicenseLimitsInPlace);

				Log.WarningWithSource(this.GetType(), "MinimalTimeFrameProgress called ");
				if (cacheResult.ProgressEvent != null) OnProgress(cacheResult.ProgressEvent);

				foreach (var r in cacheResult.Bars)
				{
					r.Status = HistoryDownloadStatus.DataAvailable;
				}
				// Cached bars are processed first, so readiness can be reached before any
				// download.
				ProcessBars(dfRequest, new List<Bar>(cacheResult.Bars));
				if (cacheResult.IsDone)
				{
					if (cacheResult.Bars.Length == 0)
						dfRequest.Status.Notify(HistoryDownloadStatus.NoData);

					if (this.EnableLogging)
						Log.WarningWithSource(this.GetType().ToString(), "NECESSARY DATA LOADED BY CACHE " + dfRequest.ToString());
					this.FinalizeRequestFromProvider(dfRequest, new List<Bar>());
					return;
				}
			}

			if (this.EnableLogging)
				Log.WarningWithSource(this.GetType(), "STILL Necessary DATA TO DOWNLOAD " + dfRequest.ToString());

			#endregion

			#region no cache fallback from beyond

			if (this.EnableLogging)
				Log.WarningWithSource(this.GetType(), nameof(ProcessRequest) + " START->BEGIN NORMAL" + dfRequest.ToString());

			// Data before the cache start needs a full history fetch; otherwise only the gap from
			// the first missing point to the last real point is fetched.
			if (cacheResult.IsBeyondCacheBegin)
				GetHistory(employ, dfRequest);
			else
				CaptureOrdered(dfRequest,
					cacheResult.FirstMissing,
					cacheResult.RealLast);


			#endregion
#else
			// The history manager loads them, from its cache or the instrument's datafeed; a request
			// with no data gives no bars.
			var bars = Core.HistoryManager.GetHistoryAsync(dfRequest).Result;
			ProcessBars(dfRequest, bars != null ? bars.ToList() : new List<Bar>());
#endif
		}

#if UNRESOLVED_API // TimeIt, PreviewBarStore, AppendHistoryBarStore and IDatafeedHistory.Warmup stand nowhere; nothing calls it
		private bool WarmupAsync(DatafeedHistoryRequest a)
		{
			using (TimeIt(nameof(WarmupAsync), Warning))
			{
				IDatafeedHistory provider = a.Instrument.Provider as IDatafeedHistory;
				Debug.Assert(provider != null, nameof(WarmupAsync) + "(instrument.Provider is null)");
				IBarStore store = new PreviewBarStore(new List<Bar>());
				IBarStore append = new AppendHistoryBarStore(store, a.Instrument, a.Timeframe);
				// Warmup asks for an open-ended range, so the result is cut to the request window
				// below.
				Task task = provider.Warmup(new DatafeedHistoryRequest(a.Instrument, a.Timeframe, new DateTime(1970, 1, 1), new DateTime(2900, 1, 1)), append);
				task.Wait();
				if (store.Count > 0)
				{
					// Sometimes warmup data come in excess beyond needs, which may generate problems later.
					// To prevent them, check whether data is wholly or partially excessive and discard the excess.
					while (store.Count > 0 && store.First().Timestamp < a.FromUTC && store.Last().Timestamp <= a.ToUTC)
						store.RemoveFirst(); // Remove the entire item which is excessive on account of its story in the past.

					// A bar left before FromUTC is copied in at FromUTC, and one past ToUTC at
					// ToUTC, so the stored range touches both window edges.
					if (store.Count > 0 && store.First().Timestamp < a.FromUTC)
						store.Update(new Dictionary<DateTime, Bar> {{a.FromUTC, store.First(a.FromUTC).Clone()}});
					if (store.Count > 0 && store.Last().Timestamp > a.ToUTC)
						store.Update(new Dictionary<DateTime, Bar> {{a.ToUTC, store.Last(a.ToUTC).Clone()}});

					ProcessBars(a, store.History);
				}
				return store.Count > 0;
			}
		}
#endif

		public override void Stop()
		{
#if UNRESOLVED_API // DataStoreManager and HistoryDownloadStatus stand nowhere
			// Every pending notification is finished with RequestCanceled and no bars.
			this._pendingNotifications.ForEach(a => DataStoreManager.Instance.RequestInformationArrived(a, new List<Bar>(), HistoryDownloadStatus.RequestCanceled));
#else
			// The history manager's requests are awaited in ProcessRequest, so none is pending.
			base.Stop();
#endif
		}
	}
}
