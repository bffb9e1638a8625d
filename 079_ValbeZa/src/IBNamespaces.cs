// Namespaces 079's files name in a using directive without taking a type from them.
namespace ValbeZa.Text { }
namespace ValbeZa.Plugins.TradingRules { }
namespace ValbeZa.IBDatafeed.SessionEvents { }
namespace ValbeZa.Custom { }
namespace ValbeZa.API { }
namespace ValbeZa.Controls.Classes { }
namespace ValbeZa.Plugins.Broker { }
namespace ValbeZa.Properties { }
namespace ValbeZa.UserInput { }
