using ValbeZa.RalvoZa.Helper;
using ValbeZa.DTO;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.RalvoZa.Impl
{
	/// <summary>
	/// The connector's requests: each runs as a task under its request id, and stopping the id cancels it.
	/// </summary>
	partial class HistoryConnector
	{
		readonly List<UniversalHistoryRequest> ongoingRequests = new List<UniversalHistoryRequest>();

		/// <summary>
		/// Reads the request's prices from the REST service and hands them on as bars of its time frame (an empty
		/// store when the service gives none).
		/// </summary>
		internal void RequestBars(int requestId, DatafeedHistoryRequest request, Action<IBarStore> onCompleted)
		{
			StartRequest(requestId, async token =>
			{
				var res = await this.GetAggregatedHistoryEventsFromRest(null, request.Instrument.Symbol, dxFeedEventType.Candle, request.FromDate, request.ToDate, token);
				if (!token.IsCancellationRequested)
					onCompleted(ToBars(res, request));
			});
		}

		/// <summary>
		/// Reads the instrument's prices from the REST service and hands each one up to the end time on as a tick.
		/// </summary>
		internal void RequestTicks(int requestId, IInstrument instrument, DateTime fromDate, DateTime toDate, Action<DatafeedTicksData> onCompleted)
		{
			StartRequest(requestId, async token =>
			{
				var res = await this.GetAggregatedHistoryEventsFromRest(null, instrument.Symbol, dxFeedEventType.TimeAndSale, fromDate, toDate, token);
				if (token.IsCancellationRequested)
					return;
				var ticks = new DatafeedTicksData(instrument as Instrument);
				ticks.AddRange(Movements(res).Where(m => m.Key <= toDate).Select(m => new DatafeedTickData(m.Key, m.Value, 0)));
				onCompleted(ticks);
			});
		}

		internal void StopRequest(int requestId)
		{
			lock (daily2MinuteRequests)
			{
				if (daily2MinuteRequests.TryGetValue(requestId, out var cts))
				{
					daily2MinuteRequests.Remove(requestId);
					cts.Cancel();
				}
			}
		}

		void StartRequest(int requestId, Func<CancellationToken, Task> request)
		{
			var cts = new CancellationTokenSource();
			lock (daily2MinuteRequests)
				daily2MinuteRequests[requestId] = cts;
			Task.Run(async () =>
			{
				try
				{
					await request(cts.Token);
				}
				catch (Exception ex)
				{
					foreach (var line in Telemetry.LogException(ex)) Trace.TraceError(line);
				}
				finally
				{
					lock (daily2MinuteRequests)
						if (daily2MinuteRequests.TryGetValue(requestId, out var current) && current == cts)
							daily2MinuteRequests.Remove(requestId);
				}
			});
		}

		void UpdateRequestCache(UniversalHistoryRequest request)
		{
			lock (ongoingRequests)
				if (!ongoingRequests.Contains(request))
					ongoingRequests.Add(request);
		}

		/// <summary>The request's prices as last-price trades, in time order.</summary>
		Func<CancellationToken, Task> CreateAskBidHistoryTask(DatafeedHistoryRequest request, Action<AskBidHistoryData> onCompleted)
		{
			return async token =>
			{
				var res = await this.GetAggregatedHistoryEventsFromRest(null, request.Instrument.Symbol, dxFeedEventType.Quote, request.FromDate, request.ToDate, token);
				onCompleted(new AskBidHistoryData(request.Instrument)
				{
					Quotes = new List<Level1Quote>(),
					AskBid = Movements(res).Select(m => new TimeAndSalesData(request.Instrument, m.Key, m.Value, 0, PriceKind.Last)).ToList()
				});
			};
		}

		static IEnumerable<KeyValuePair<DateTime, double>> Movements(MarketDataResponse response) =>
			(response?.MarketData ?? new List<MarketData>())
				.SelectMany(d => d.MarketMovements ?? Enumerable.Empty<MarketMovement>())
				.Select(m => new KeyValuePair<DateTime, double>(DateTime.Parse(m.Timestamp), (double)m.Price))
				.OrderBy(m => m.Key);

		/// <summary>Each price up to the request's end goes into the bar of the time frame it falls in.</summary>
		static IBarStore ToBars(MarketDataResponse response, DatafeedHistoryRequest request)
		{
			var bars = new BarStore(request.Instrument, request.TimeFrame);
			foreach (var movement in Movements(response).Where(m => m.Key <= request.ToDate))
			{
				var time = request.TimeFrame.Truncate(movement.Key, request.Instrument);
				var price = movement.Value;
				var last = bars.Count > 0 ? bars[bars.Count - 1] : null;
				if (last == null || last.Timestamp != time)
					bars.Add(new Bar(request.TimeFrame.IsEod, price, price, price, price, time));
				else
				{
					last.High = Math.Max(last.High, price);
					last.Low = Math.Min(last.Low, price);
					last.Close = price;
				}
			}
			return bars;
		}
	}
}
