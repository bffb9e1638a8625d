// The namespaces that the hedge-escort plug-in's using lines name and that hold nothing it uses.
namespace ValbeZa.Base { }
namespace ValbeZa.UserControls { }
namespace ValbeZa.Plugins.Broker { }
namespace ValbeZa.Custom.Alarm { }
namespace ValbeZa.DTO { }
namespace ValmeTor.Base.Columns { }
namespace ValmeTor.Base.Setting { }
namespace ValmeTor.Base.Journal { }
namespace ValmeTor.Base.Journal.OrderOverview { }
namespace ValmeTor.Gold { }
