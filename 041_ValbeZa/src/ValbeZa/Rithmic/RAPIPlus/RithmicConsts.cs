/*
 * Holds the fixed values shared by the RAPI+ connection code. These are a plugin identifier, the
 * names under which connection settings are stored and looked up, the trading connection name,
 * aggressor-side codes, a cap on bars per history request, instrument type labels and a date
 * format. Nothing here holds state. Callers compare these strings exactly, so changing a value
 * changes which stored setting or incoming value it matches.
 */
using System;

namespace ValbeZa.Rithmic.RAPIPlus
{
	public static class RithmicConsts
	{
		/// <summary>
		/// This is static readonly rather than const because a Guid cannot be a compile-time
		/// constant, so it is built once when the class is first used.
		/// </summary>
		public static readonly Guid PluginId = new Guid("EBB045B6-0C5A-49e0-8F48-1292C3834971");

		#region ParamKeys
		public const string ParamUserName = "UserName";
		public const string ParamPassword = "Password";
		public const string ParamMarketDataUserName = "MarketDataUserName";
		public const string ParamMarketDataPassword = "MarketDataPassword";
		public const string ParamApiSystemType = "SystemType";
		public const string ParamAccount = "Account";
		public const string ParamTradingLog = "Log";
		public const string ParamMarketDataLog = "LogMarketData";
		public const string ParamOrdersSystemType = "OrdersSystemType";
		public const string ParamMarketDataSystemType = "MarketDataSystemType";
		public const string ParamIsSimpleRapi = "IsSimpleRAPI";
		public const string ParamRTraderInstallDir = "RithmicTraderInstallDir";
		public const string ParamCloseRTraderAfterDisconnect = "CloseRithmicTraderAfterDisconnect";
		public const string ParamAdmin = "Admin";
		public const string ParamDomainName = "DomainName";
		public const string ParamMarketData = "MarketData";
		public const string ParamTradingSystem = "TradingSystem";
		public const string ParamPnlConnection = "PnlConnection";
		public const string ParamHistoryConnection = "HistoryConnection";

		/// <summary>
		/// Each host key has a port key with the same numeric suffix, and that suffix is what pairs
		/// them, giving two broker endpoints.
		/// </summary>
		public const string ParamBrokerHost1 = "BrokerHost1";
		public const string ParamBrokerPort1 = "BrokerPort1";
		public const string ParamBrokerHost2 = "BrokerHost2";
		public const string ParamBrokerPort2 = "BrokerPort2";

		/// <summary>
		/// Domain, license and logger endpoints come in four numbered sets, 1 to 4, and each set
		/// names a host and a port for every one of those services.
		/// </summary>
		public const string ParamDomainHost1 = "DomainHost1";
		public const string ParamDomainPort1 = "DomainPort1";
		public const string ParamLicenseHost1 = "LicenseHost1";
		public const string ParamLicensePort1 = "LicensePort1";
		public const string ParamLoggerHost1 = "LoggerHost1";
		public const string ParamLoggerPort1 = "LoggerPort1";

		public const string ParamDomainHost2 = "DomainHost2";
		public const string ParamDomainPort2 = "DomainPort2";
		public const string ParamLicenseHost2 = "LicenseHost2";
		public const string ParamLicensePort2 = "LicensePort2";
		public const string ParamLoggerHost2 = "LoggerHost2";
		public const string ParamLoggerPort2 = "LoggerPort2";

		public const string ParamDomainHost3 = "DomainHost3";
		public const string ParamDomainPort3 = "DomainPort3";
		public const string ParamLicenseHost3 = "LicenseHost3";
		public const string ParamLicensePort3 = "LicensePort3";
		public const string ParamLoggerHost3 = "LoggerHost3";
		public const string ParamLoggerPort3 = "LoggerPort3";

		public const string ParamDomainHost4 = "DomainHost4";
		public const string ParamDomainPort4 = "DomainPort4";
		public const string ParamLicenseHost4 = "LicenseHost4";
		public const string ParamLicensePort4 = "LicensePort4";
		public const string ParamLoggerHost4 = "LoggerHost4";
		public const string ParamLoggerPort4 = "LoggerPort4";
		#endregion

		/// <summary>
		/// This is the only connection name kept as a constant here, and other code compares
		/// against it or passes it wherever a connection must be named.
		/// </summary>
		public const string ConnectionName4Trading = "Trading"; // History, PNL, Trading

		/// <summary>
		/// These are one-letter side codes, and any comparison with them needs the exact upper-case
		/// "B" or "S".
		/// </summary>
		public const string BuyAggressorSide = "B";
		public const string SellAggressorSide = "S";

		/// <summary>
		/// This is the upper bound on bars in one history request. If a caller splits a span of
		/// 25,000 bars by this cap, it needs three requests of 9999, 9999 and 7002.
		/// </summary>
		public const int MaxHistoryBarsPerRequest = 9999;

		/// <summary>
		/// These labels are matched as whole strings, and the option label includes a space, so a
		/// partial or single-word match would not find it.
		/// </summary>
		public const string InstrumentTypeFuture = "Future";
		public const string InstrumentTypeFutureOption = "Future Option";

		/// <summary>
		/// This is a .NET custom format that gives eight digits with no separators: four for the
		/// year, then two for the month, then two for the day.
		/// </summary>
		public const string CcyyMMddFormat = "yyyyMMdd";
	}
}
