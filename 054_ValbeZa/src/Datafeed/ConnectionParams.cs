namespace Datafeed
{
	/// <summary>The broker connection's parameters: the market data connection and the trading account.</summary>
	internal sealed class ConnectionParams
	{
		public MarketData.Connectivity.ConnectionOptions Options { get; set; }
		public string Account { get; set; }
	}
}
