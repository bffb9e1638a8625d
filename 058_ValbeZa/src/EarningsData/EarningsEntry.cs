/*
 * Maps one JSON earnings row onto typed values: an integer instrument id, a nullable date,
 * nullable decimal actual and forecast figures for EPS and revenue, and a market phase string.
 */
using System;
using Newtonsoft.Json;

namespace EarningsData
{
	internal sealed class EarningsEntry
	{
		/// <summary>
		/// Not nullable, so a missing instrument_id leaves 0, and a JSON null makes Json.NET throw
		/// while deserializing.
		/// </summary>
		private int instrumentId;

		private DateTime? date;

		/// <summary>
		/// Nullable, like the other figures, so a null or missing value stays null instead of
		/// becoming 0 and being read as a real figure.
		/// </summary>
		private decimal? epsActual;

		private decimal? epsForecast;

		private decimal? revenueActual;

		private decimal? revenueForecast;

		private string marketPhase;

		[JsonProperty("instrument_id")]
		public int InstrumentId
		{
			get
			{
				return this.instrumentId;
			}
			set
			{
				this.instrumentId = value;
			}
		}

		[JsonProperty("date")]
		public DateTime? Date
		{
			get
			{
				return this.date;
			}
			set
			{
				this.date = value;
			}
		}

		[JsonProperty("eps_actual")]
		public decimal? EpsActual
		{
			get
			{
				return this.epsActual;
			}
			set
			{
				this.epsActual = value;
			}
		}

		[JsonProperty("eps_forecast")]
		public decimal? EpsForecast
		{
			get
			{
				return this.epsForecast;
			}
			set
			{
				this.epsForecast = value;
			}
		}

		[JsonProperty("revenue_actual")]
		public decimal? RevenueActual
		{
			get
			{
				return this.revenueActual;
			}
			set
			{
				this.revenueActual = value;
			}
		}

		[JsonProperty("revenue_forecast")]
		public decimal? RevenueForecast
		{
			get
			{
				return this.revenueForecast;
			}
			set
			{
				this.revenueForecast = value;
			}
		}

		[JsonProperty("market_phase")]
		public string MarketPhase
		{
			get
			{
				return this.marketPhase;
			}
			set
			{
				this.marketPhase = value;
			}
		}
	}
}
