// Namespaces the action panels (ChartActionBarControl, ValmeTorControl) and the trading-pad presenter name in a using
// directive without taking a type from them.
namespace ValbeZa.Text { }
namespace ValbeZa.Settings { }
namespace ValbeZa.Resources { }
namespace ValbeZa.DAL { }
namespace ValbeZa.Controls.Emulation.ToolbarItems { }
