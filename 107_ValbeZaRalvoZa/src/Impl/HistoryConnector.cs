/*
 * Fetches price history from a REST quotes endpoint through one Basic-authenticated HTTP client
 * and turns the JSON reply into a market data response. It also exposes ask/bid history as a task
 * that completes either through a completion callback or, with a default result, through
 * cancellation. Failures are logged through telemetry and trace output instead of being thrown to
 * callers.
 */
using ValbeZa.RalvoZa.Configuration;
using ValbeZa.RalvoZa.Helper;
using ValbeZa.RalvoZa.Helper.dxFeed;
using ValbeZa.DTO;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker.DirectFX.Model;
using ValbeZa.UserCode;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SocketIOClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.RalvoZa.Impl
{
	/// <summary>
	/// History events connector.
	/// </summary>
	partial class HistoryConnector : IDisposable
	{
		readonly Dictionary<int, CancellationTokenSource> daily2MinuteRequests = new Dictionary<int, CancellationTokenSource>();

		readonly ActionThrottler bulkRequestThrottler = new ActionThrottler(TimeSpan.FromMilliseconds(3150), 2);

		readonly FeedSettings settings;

		/// <summary>
		/// The shared client decompresses gzip responses transparently, and each request times out
		/// after 3600 seconds, which is one hour.
		/// </summary>
		readonly HttpClient httpClient = new HttpClient(new HttpClientHandler
		{
			AutomaticDecompression = System.Net.DecompressionMethods.GZip
		})
		{
			Timeout = TimeSpan.FromSeconds(3600),
		};

		internal string UserToken;

		private readonly string csTradingApiBaseAddress;

		/// <summary>
		/// The query string already starts with '?', so callers append further parameters with
		/// '&amp;'.
		/// </summary>
		private string GetEventsUrl => $"{csTradingApiBaseAddress}/api/v1/quotes?quoteType=LAST_PRICE,DAILY_REPORT";


		public HistoryConnector(RalvoZaDatafeed ralvoZa, FeedSettings settings)
		{
			this.settings = settings;

			// The Basic credentials are encoded once here and then sent with every request this
			// client makes.
			this.httpClient.DefaultRequestHeaders.Add($"Authorization", $"Basic " + DirectFXUtils.GetBase64BasicAuth(settings.zendaRiaApiUserName, settings.zendaRiaApiPassword));
			this.csTradingApiBaseAddress = this.settings.csTradingApiBaseAddress;
		}

		/// <summary>
		/// Convert DatafeedHistoryRequest - to most convinient request for History Connector.
		/// </summary>
		internal DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
		{
			// Returns the same instance unchanged.
			return request;
		}

		/// <summary>
		/// Get History events from Rest collector.
		/// </summary>
		internal void RequestHistoryEvents(UniversalHistoryRequest request)
		{
			try
			{
				var aggregatedHistoryEventsFromRest = new Dictionary<UniversalHistoryRequest, MarketDataResponse>();

				// Ideally if each request were to start new dataframe, the following statement would do:
				var consolidatedRequests =
					from r in aggregatedHistoryEventsFromRest.Keys
					orderby r.FromDate, r.Symbols.Length
					select r;

				// Requests that share a FromDate form one group, ordered by FromDate and then by
				// symbol count.
				var groupedRequests = consolidatedRequests.ToGrouping(r => r.FromDate);
				foreach (var group in groupedRequests)
				{
					// Both branches pass every request in the group to UpdateRequestCache.
					if (group.Count() == 1)
					{
						var req = group.Single();
						this.UpdateRequestCache(req);
						continue;
					}

					// register as ongoing
					foreach (var req in group)
					{
						this.UpdateRequestCache(req);
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged but not rethrown, so the caller sees no failure.
				var errorLines = Telemetry.LogException(ex);
				foreach (var line in errorLines) Trace.TraceError(line);
			}
		}

		/// <summary>
		/// Get AskBidHistory
		/// </summary>
		public Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
		{
			var tcs = new TaskCompletionSource<AskBidHistoryData>();
			CancellationTokenSource cts = null;

			// onCompleted captures the variable cts, which is assigned below before StartRequest
			// can invoke the callback.
			Action<AskBidHistoryData> onCompleted = (d) =>
			{
				tcs.SetResult(d);
				// This cancel fires the registered callback, which finds the task already
				// completed and skips it, so the result is never set twice.
				cts.Cancel();
			};

			cts = new CancellationTokenSource();
			cts.Token.Register(() =>
			{
				if (!tcs.Task.IsCompleted)
				{
					// If cancellation comes first, the task resolves to default, which is null for
					// a reference type.
					tcs.SetResult(default(AskBidHistoryData));
				}
			});

			StartRequest(requestId, this.CreateAskBidHistoryTask(request, onCompleted));

			return tcs.Task;
		}

		/// <summary>
		/// Get History events
		/// </summary>
		async Task<MarketDataResponse> GetAggregatedHistoryEventsFromRest(List<UniversalHistoryRequest> requests, string symbols, dxFeedEventType eventType, DateTime fromDate, DateTime toDate, CancellationToken token)
		{
			var res = default(MarketDataResponse);

			// Only the first listed symbol is queried. For example, "A, B" becomes "A".
			var symbol = symbols.Split(',').FirstOrDefault()?.Trim();

			try
			{
				var startTime = fromDate.ToUnixMiliseconds();

				var resTmp = await this.httpClient.GetAsync($"{GetEventsUrl}&version=3.0&underlier={symbol}&timestamp={startTime}", token);

				// A non-success status leaves res at default, the same outcome as an exception.
				if (resTmp.IsSuccessStatusCode)
				{
					var content = await resTmp.Content.ReadAsStringAsync();
					var jArr = JArray.Parse(content);
					res = new MarketDataResponse();
					res.MarketData.Add(new MarketData()
					{
						Symbol = symbol,
						MarketMovements = new System.Collections.ObjectModel.ObservableCollection<MarketMovement>()
					});
					foreach (var item in jArr)
					{
						// Each element of the JSON array becomes one movement, using
						// priceEffective as the price and the parsed timestamp formatted with the
						// current culture.
						res.MarketData[0].MarketMovements.Add(new MarketMovement()
						{
							Price = (decimal)item["priceEffective"],
							Timestamp = ((DateTime)item["timestamp"]).ToString(),
						});
					}
				}
			}
			catch (Exception e)
			{
				Trace.TraceError("Exception Line: 415");
				var errorLines = Telemetry.LogException(e);
				foreach (var line in errorLines) Trace.TraceError(line);
			}

			return res;
		}

		public void Dispose()
		{
		}
	}
}
