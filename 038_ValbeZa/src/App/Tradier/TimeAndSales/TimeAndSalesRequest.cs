using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Tradier;
using ValbeZa.Tradier.Commands;
using ApiRequests;
using MarketData;

namespace App.Tradier.TimeAndSales
{
	/// <summary>
	/// Requests time-and-sales data for one symbol over StartDate to EndDate and turns each series
	/// entry into a tick and a bar.
	/// </summary>
	class TimeAndSalesRequest : ApiRequestBase<GetTimeAndSalesResponse>
	{
		public override RequestKind Kind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return RequestKind.MarketData;
			}
		}

		public string Symbol { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string Interval { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public DateTime StartDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public DateTime EndDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public string SessionFilter { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

		public override string Route
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
#if UNRESOLVED_API // the route template's {Kind}, {Command}, {DataFormat}, {TimeFrom} and {TimeTo} are filled nowhere: Init adds the query parameters
				// Start and end use the pattern yyyy-M-d H:mm, so 9 March 2021 14:05 goes out as
				// 2021-3-9 14:05.
				return "{Kind}/{Command}.{DataFormat}?symbol={Symbol}&interval={Interval}&start={TimeFrom:yyyy-M-d H:mm}&end={TimeTo:yyyy-M-d H:mm}";
#else
				return "markets/timesales";
#endif
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Init()
		{
			base.Init();
			AddQueryParameter("symbol", Symbol);
			AddQueryParameter("interval", Interval);
			// Start and end use the pattern yyyy-M-d H:mm, so 9 March 2021 14:05 goes out as
			// 2021-3-9 14:05.
			AddQueryParameter("start", StartDate.ToString("yyyy-M-d H:mm", Util.CurrentLocale));
			AddQueryParameter("end", EndDate.ToString("yyyy-M-d H:mm", Util.CurrentLocale));
			if (!string.IsNullOrEmpty(SessionFilter))
				AddQueryParameter("session_filter", SessionFilter);
		}

		public override System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Get;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override GetTimeAndSalesResponse ParseResponse(RawResponse rawResponse)
		{
			if (rawResponse.HttpResponse.IsSuccessStatusCode == false)
				return new GetTimeAndSalesResponse(this, "Unable to Get Quotes Info - Server responded with http Code: " + rawResponse.HttpResponse.StatusCode + " - " + rawResponse.HttpResponse.ReasonPhrase);

			var response = new GetTimeAndSalesResponse(this);

			#region Deserialize

			// Read as dynamic because series.data may be an array or something else; only the
			// array form yields bars.
			var ticksObj = NewtonsoftJsonHelper.DeserializeObject<dynamic>(rawResponse.Data);

			response.Ticks = new DatafeedTicksData();
			// When data is not an array, Data becomes an empty list and Ticks stays empty, so
			// callers never see null on a successful reply.
			if (ticksObj.series.data is Newtonsoft.Json.Linq.JArray)
			{
				PriceBar[] priceBars = ticksObj.series.data.ToObject<PriceBar[]>();

#if UNRESOLVED_API // AddTick and Bar's Time, Ask, Bid, sizes and Interval stand nowhere; the zero prices gave every tick and bar a price of 0: each entry's own time, prices and volume are taken
				// Only the timestamp of each entry is used for the tick; price is 0 and size is 1
				// for every one.
				foreach (var priceBar in priceBars)
					response.Ticks.AddTick(priceBar.datetime, 0, 1, 1, 0, false, null, true);
#else
				// Each entry is a tick at its time, price and volume.
				foreach (var priceBar in priceBars)
					response.Ticks.Add(new DatafeedTickData(priceBar.datetime, priceBar.price, priceBar.Volume));
#endif

#if UNRESOLVED_API
				// One bar per entry in the same order as the ticks, keeping only the time and the
				// interval; all prices and the volume are 0, and both sizes are 1.
				response.Data =
					priceBars.Select(priceBar =>
						new Bar
						{
							Time = priceBar.datetime,
							Ask = 0,
							AskSize = 1,
							Bid = 0,
							BidSize = 1,
							Close = 0,
							Open = 0,
							High = 0,
							Low = 0,
							Interval = priceBar.time,
							Volume = 0,
						}
					).ToList();
#else
				// One bar per entry in the same order as the ticks.
				response.Data =
					priceBars.Select(priceBar =>
						new Bar
						{
							Timestamp = priceBar.datetime,
							Close = priceBar.Close,
							Open = priceBar.open,
							High = priceBar.High,
							Low = priceBar.Low,
							Volume = priceBar.Volume,
						}
					).ToList();
#endif
			}
			else
				response.Data = new List<Bar>();

			#endregion

			return response;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TimeAndSalesRequest()
		{
		}
	}
}
