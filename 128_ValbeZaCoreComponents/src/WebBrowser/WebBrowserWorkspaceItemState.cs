using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.WebBrowser
{
  /// <summary>
  /// Represents the state of a browser tab.
  /// </summary>
  /// <seealso cref="ValbeZa.Plugins.WorkspaceItemState" />
  [Serializable]
  public class WebBrowserWorkspaceItemState : WorkspaceItemState
  {
    #region Properties

    /// <summary>
    /// Restore is routed by OwnerPluginID, which is set from m_uniqueId in WebBrowserTab.Save, and
    /// not by a fixed plugin id.
    /// </summary>
    public override Guid PluginId => OwnerPluginID;

    /// <summary>
    /// Gets or sets the unique id.
    /// </summary>
    /// <value>The unique id.</value>
    [XmlAttribute]
    public Guid OwnerPluginID { get; set; }

    /// <summary>
    /// Gets or sets the url of the page.
    /// </summary>
    /// <value>The url of the page.</value>
    [XmlElement]
    public NavigateUrl NavigateUrl { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the web browser is muted.
    /// </summary>
    [XmlAttribute]
    public bool IsMuted { get; set; }

    /// <summary>
    /// The tab's size when it was saved.
    /// </summary>
    [XmlElement]
    public System.Drawing.Size ControlSize { get; set; }

    #endregion
  }
}
