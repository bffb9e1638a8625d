/*
 * Extends IPosition with a trade's details: original direction, volume, time frame, entry and exit
 * reasons, exit price and time, profit or loss, commission and a URL.
 */
using System;

namespace ValbeZa.Plugins
{
	public interface ISimpleTrade : IPosition
	{
		PositionType OriginPositionType { get; }
		
		int Volume { get; }
		
		ITimeFrame TimeFrame { get; }

		string EntryReason { get; set; }
		string ExitReason { get; }
	
		double ExitPrice { get; }

		double ClosedProfitLoss { get; }

		double ProfitLoss { get; }
	
		DateTime ExitDateTime { get; }

		string Url { get; }

		double Commission { get; }
		double ProfitPercentWithCommission { get; }
	}
}
