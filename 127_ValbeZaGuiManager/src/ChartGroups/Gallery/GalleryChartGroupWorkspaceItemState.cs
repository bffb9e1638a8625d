using System;
using ValbeZa.Plugins;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace ValbeZa.GuiManager.ChartGroups.Gallery
{
    /// <summary>
    /// Serializable saved state for a gallery chart group: the grouping mode plus the state of the
    /// single chart list it holds.
    /// </summary>
    [Serializable]
    public class GalleryChartGroupWorkspaceItemState : WorkspaceItemState
    {
        private GalleryChartGroupMode mode;
        private ListOfChartsWorkspaceItemState listOfChartsState;

        public override Guid PluginId
        {
            get { return GuiManager.PluginId; }
        }

        /// <summary>
        /// Matches the DefaultValue, so XmlSerializer omits the attribute when Mode is Default, and
        /// a missing attribute reads back as Default.
        /// </summary>
        [DefaultValue(GalleryChartGroupMode.Default)]
        [XmlAttribute]
        public GalleryChartGroupMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        [XmlElement]
        public ListOfChartsWorkspaceItemState ListOfChartsState
        {
            get { return listOfChartsState; }
            set { listOfChartsState = value; }
        }
    }
}
