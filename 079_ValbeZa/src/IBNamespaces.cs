// Namespaces 079's files name in a using directive without taking a type from them.
namespace ValbeZa.Text { }
namespace ValbeZa.Plugins.TradingRules { }
namespace ValbeZa.IBDatafeed.SessionEvents { }
namespace ValbeZa.Custom { }
