// The platform namespaces that the escorts' using lines name and that hold nothing the escorts use
// (user code is compiled into ValbeZa.UserCode; the others are sub-namespaces of the plug-in API).
namespace ValbeZa.UserCode { }
namespace ValbeZa.UserCode.Messaging { }
namespace ValbeZa.Text { }
namespace ValbeZa.Plugins.Broker { }
namespace ValbeZa.Plugins.Escort.Entry { }
namespace ValbeZa.Plugins.Escort.Money { }
namespace ValbeZa.Plugins.Escort.Profit { }
namespace ValbeZa.Plugins.Indicator { }
namespace ValbeZa.Plugins.MarketScanner { }
namespace ValbeZa.Plugins.Screener { }
namespace ValbeZa.Plugins.Strategy.AddOn.Indicator { }
namespace ValbeZa.Plugins.Swing { }
namespace ValbeZa.Plugins.Trade { }
namespace ValbeZa.Plugins.View { }
namespace ValbeZa.Plugins.Backtester.MarketAnalyzerLog { }
