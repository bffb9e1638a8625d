using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ValbeZa.Plugins;
using ValbeZa.Helper.StateSavers;
using ValbeZa.Controls;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Workspace container location and size state
    /// </summary>
    [Serializable]
    public class MainHostWorkspaceState : WorkspaceItemState
    {
        /// <summary>
        /// Ties this state to the GuiManager plugin, so a saved state is matched back to that
        /// plugin.
        /// </summary>
        public override Guid PluginId => GuiManager.PluginId;

        /// <summary>
        /// Location and Size are written as child elements, not attributes, because Point and Size
        /// are structs with more than one field.
        /// </summary>
        public Point Location { get; set; }

        public System.Drawing.Size Size { get; set; }

        /// <summary>
        /// Serialized as the enum member name, such as Maximized.
        /// </summary>
        [XmlAttribute]
        public FormWindowState WindowState { get; set; }

        /// <summary>
        /// Nevron layout kept as a single attribute string.
        /// </summary>
        [XmlAttribute]
        public string NevronState { get; set; }

        /// <summary>
        /// Null leaves the element out of the saved XML; readers must allow a missing group layout.
        /// </summary>
        [XmlElement]
        public NevronDocumentGroupsState NevronDocumentGroups { get; set; }

        /// <summary>
        /// Toolbar layout, saved apart from the document groups.
        /// </summary>
        [XmlElement]
        public ToolbarDockingState ApplicationToolbarState { get; set; }

        /// <summary>
        /// May be null when no theme was saved.
        /// </summary>
        [XmlElement]
        public ValbeZaThemeState ThemeState { get; set; }
    }

    /// <summary>
    /// ValbeZa theme state
    /// </summary>
    [Serializable]
    public class ValbeZaThemeState
    {
        /// <summary>
        /// Gets/sets the theme name
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets/sets the theme skin name
        /// </summary>
        [XmlAttribute]
        public string Skin { get; set; }
    }

    /// <summary>
    /// Nevron document visual and logical state
    /// </summary>
    [Serializable]
    public class NevronDocumentState
    {
        /// <summary>
        /// Gets/sets the ValbeZa workspace item ID of the document
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Gets/sets the Nevron visual index of the document
        /// </summary>
        [XmlAttribute]
        public int Index { get; set; }
    }

    /// <summary>
    /// Nevron document group visual and logical state
    /// </summary>
    [Serializable]
    public class NevronDocumentGroupState
    {
        /// <summary>
        /// Gets/sets the Nevron document group ID
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Gets the Nevron document group states
        /// </summary>
        [XmlArray]
        public List<NevronDocumentState> Documents { get; set; }

        /// <summary>
        /// Gets/sets the active document ID of the Nevron document group
        /// </summary>
        [XmlAttribute]
        public string ActiveDocument { get; set; }
    }

    /// <summary>
    /// Nevron document groups visual and logical state
    /// </summary>
    [Serializable]
    public class NevronDocumentGroupsState
    {
        /// <summary>
        /// Gets/sets the active document ID of the Nevron document groups
        /// </summary>
        [XmlAttribute]
        public string ActiveDocument { get; set; }

        /// <summary>
        /// Gets the Nevron document groups states
        /// </summary>
        [XmlArray]
        public List<NevronDocumentGroupState> Groups { get; set; }
    }
}
