/*
 * Holds one bar's price range, volume and delta totals, and an ask and bid row for each price
 * level keyed by price. Clone gives a copy whose rows can change without touching the original.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.OrderStream.BarBuilder
{
	/// <summary>
	/// Class representing the processed OrderStream historical volume data for later access. 
	/// </summary>
	public partial class OrderStreamBar
	{
		public int Index { get; set; }

		public DateTime Time { get; set; }
		public double Low { get; set; }
		public double High { get; set; }
		public int MaximumBidVolume { get; set; }
		public int MaximumAskVolume { get; set; }
		public int MaximumVolume { get; }
		public int MaxCumulatedVolume { get; set; }
		
		public Dictionary<double, AskBidRow> AskBidRows = new Dictionary<double, AskBidRow>();

		public long Volume { get; set; }
		public long BuyVolume { get; set; }
		public long SellVolume { get; set; }
		public long Delta { get; set; }
		public long AggregatedDelta { get; set; }
		public long DeltaShift { get; set; } 

		public override string ToString()
		{
			return this.Time.ToString("dd.MM.yyyy HH:mm") + " - " + this.Low;
		}

		public OrderStreamBar Clone()
		{
		    // MemberwiseClone copies the scalar values but leaves AskBidRows pointing at the same
		    // dictionary.
		    var result = (OrderStreamBar)MemberwiseClone();
		    // Each row is rebuilt as a new AskBidRow, so edits to the copy's rows leave this bar's
		    // rows intact.
		    result.AskBidRows =
		        this.AskBidRows.ToDictionary(o => o.Key,
		            o => new AskBidRow()
		            {
		                TradesCount = o.Value.TradesCount,
		                AskVolume = o.Value.AskVolume,
		                BidVolume = o.Value.BidVolume
		            });
		    return result;
		}
	}
}
