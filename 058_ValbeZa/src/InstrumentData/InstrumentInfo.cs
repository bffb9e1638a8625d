/*
 * Maps one JSON instrument record: an integer id, plus country, symbol, display symbol, long name,
 * short name and type, all kept as strings exactly as received.
 */
using System;
using Newtonsoft.Json;

namespace InstrumentData
{
	internal sealed class InstrumentInfo
	{
		/// <summary>
		/// Not nullable: a missing id leaves 0, and a JSON null makes Json.NET throw, so this is
		/// the only member here whose value can make the read fail.
		/// </summary>
		private int id;

		private string country;

		private string symbol;

		private string displaySymbol;

		private string longName;

		private string shortName;

		/// <summary>
		/// Read from the JSON key type and held as free text, not parsed into an enum.
		/// </summary>
		private string type;

		[JsonProperty("id")]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		[JsonProperty("country")]
		public string Country
		{
			get
			{
				return this.country;
			}
			set
			{
				this.country = value;
			}
		}

		[JsonProperty("symbol")]
		public string Symbol
		{
			get
			{
				return this.symbol;
			}
			set
			{
				this.symbol = value;
			}
		}

		[JsonProperty("display_symbol")]
		public string DisplaySymbol
		{
			get
			{
				return this.displaySymbol;
			}
			set
			{
				this.displaySymbol = value;
			}
		}

		[JsonProperty("long_name")]
		public string LongName
		{
			get
			{
				return this.longName;
			}
			set
			{
				this.longName = value;
			}
		}

		[JsonProperty("short_name")]
		public string ShortName
		{
			get
			{
				return this.shortName;
			}
			set
			{
				this.shortName = value;
			}
		}

		[JsonProperty("type")]
		public string Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
	}
}
