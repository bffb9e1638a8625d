using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.WebBrowser
{

  /// <summary>
  /// Represents the state of a start page tab. 
  /// </summary>
  /// <seealso cref="ValbeZa.Plugins.WorkspaceItemState" />
  [Serializable]
  public class StartPageWorkspaceItemState : WorkspaceItemState
  {
    /// <summary>
    /// Start-page states always report the web tab manager's id, so they are restored by
    /// WebTabManager.
    /// </summary>
    public override Guid PluginId => WebTabManager.PluginId;

    /// <summary>
    /// Gets or sets the web site URL.
    /// </summary>
    /// <value>The web site URI.</value>
    [XmlAttribute]
    public string WebSiteUri { get; set; }
  }
}
