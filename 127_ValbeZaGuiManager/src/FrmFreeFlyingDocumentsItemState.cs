/*
 * Describes a saved free-flying window for the workspace: its location, size and window state, the
 * tabs it holds as a list of per-item records, and which tab was selected. Each item record keeps
 * a caption, description, image index and control id as XML attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
  #region FreeFlyingWindowItemState

  [Serializable]
  public class FreeFlyingWindowState : WorkspaceItemState
  {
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

    [XmlAttribute]
    public FormWindowState WindowState
    {
      get { return _WindowState; }
      // for serializer support
      set { _WindowState = value; }
    }

    /// <summary>
    /// Starts null, so code reading Items must allow for no list having been assigned.
    /// </summary>
    private List<FreeFlyingWindowItemState> _items;

    [XmlArray]
    public List<FreeFlyingWindowItemState> Items
    {
      get { return _items; }
      set { _items = value; }
    }

    /// <summary>
    /// Meant as an index into Items, with no check here that it falls within the list's range.
    /// </summary>
    public int SelectedTabPageIndex
    {
      get;
      set;
    }
  }

  /// <summary>
  /// Not derived from WorkspaceItemState, so it carries no plugin id and is stored nested inside a
  /// window's Items.
  /// </summary>
  [Serializable]
  public class FreeFlyingWindowItemState
  {
    [XmlAttribute]
    public string Caption { get; set; }

    [XmlAttribute]
    public string Description { get; set; }

    [XmlAttribute]
    public int ImageIndex { get; set; }

    [XmlAttribute]
    public int ControlId { get; set; }
  }

  #endregion
}
