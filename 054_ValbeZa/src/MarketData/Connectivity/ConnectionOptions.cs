namespace MarketData.Connectivity
{
	/// <summary>Where and as whom the market data feed connects: the quote server's host and port, user and password.</summary>
	internal sealed class ConnectionOptions
	{
		public string Host { get; set; }
		public int Port { get; set; }
		public string User { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;
	}
}

namespace Broker
{
}

namespace ValbeZa.Plugins.Broker
{
}
