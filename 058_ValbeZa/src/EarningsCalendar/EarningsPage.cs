/*
 * Target for Json.NET when reading a JSON object: its "earnings" array becomes a list of
 * EarningsEntry objects and its "cursor" value is kept as a plain string.
 */
using System.Collections.Generic;
using EarningsData;
using Newtonsoft.Json;

namespace EarningsCalendar
{
	internal sealed class EarningsPage
	{
		private List<EarningsEntry> earnings;

		private string cursor;

		[JsonProperty("earnings")]
		public List<EarningsEntry> Earnings
		{
			get
			{
				return this.earnings;
			}
			set
			{
				this.earnings = value;
			}
		}

		[JsonProperty("cursor")]
		public string Cursor
		{
			get
			{
				return this.cursor;
			}
			set
			{
				this.cursor = value;
			}
		}
	}
}
