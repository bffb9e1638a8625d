/*
 * Holds the saved location, size, window state, caption, image index and control id of one
 * free-flying document, and reports GuiManager.PluginId as the plugin that owns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
  #region FreeFlyingDocumentsHost Item State

  [Obsolete("It is old version of workspace state")]
  [Serializable]
  public partial class FreeFlyingDocumentItemState : WorkspaceItemState
  {
    /// <summary>
    /// Starts at the origin, and the size below starts empty, so either value stays that way when
    /// nothing is assigned.
    /// </summary>
    private Point _Location = new Point(0, 0);

    public override Guid PluginId
    {
      get { return GuiManager.PluginId; }
    }

    public Point Location
    {
      get { return _Location; }
      // for serializer support
      set { _Location = value; }
    }

    private Size _Size = new Size(0, 0);

    public Size Size
    {
      get { return _Size; }
      // for serializer support
      set { _Size = value; }
    }

    private FormWindowState _WindowState = FormWindowState.Normal;

    /// <summary>
    /// WindowState, ImageIndex and ControlId are written as XML attributes, while Location, Size
    /// and Text go out as child elements.
    /// </summary>
    [XmlAttribute]
    public FormWindowState WindowState
    {
      get { return _WindowState; }
      // for serializer support
      set { _WindowState = value; }
    }

    public string Text { get; set; }

    [XmlAttribute]
    public int ImageIndex { get; set; }

    [XmlAttribute]
    public int ControlId { get; set; }
  }

  #endregion
}
