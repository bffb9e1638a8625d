/*
 * Builds SocialNetworkPost objects from a chart with its orders, from one trade, or from a chart
 * for a sharing action.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IPostCreator
	{
		SocialNetworkPost GetPostForChart(IChart chart, IList<ITradingOrder> orders, bool drawWatermark, bool? forChartGroup);
		SocialNetworkPost GetPostForTrade(ITradingTrade trade);
		SocialNetworkPost GetPostForShare(IChart chart, ChartTradeSharingAction postType, bool? forChartGroup);
	}
}
