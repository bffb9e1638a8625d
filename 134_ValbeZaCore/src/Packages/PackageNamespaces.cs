// Namespaces the package manager names in a using directive without taking a type from them.
namespace ValbeZa.Plugins.TradingRules.Config { }
namespace ValbeZa.Text { }
namespace ValbeZa.Userfunctions { }
