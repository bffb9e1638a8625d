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
				return "markets/timesales";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Init()
		{
			base.Init();
			AddQueryParameter("symbol", Symbol);
			AddQueryParameter("interval", Interval);
			AddQueryParameter("start", StartDate.ToString("yyyy-MM-dd HH:mm", Util.CurrentLocale));
			AddQueryParameter("end", EndDate.ToString("yyyy-MM-dd HH:mm", Util.CurrentLocale));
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

				// Each entry is a tick at its time, price and volume.
				foreach (var priceBar in priceBars)
					response.Ticks.Add(new DatafeedTickData(priceBar.datetime, priceBar.price, priceBar.Volume));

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
