using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Windows.Forms;

namespace ValbeZa.GuiManager.ChartGroups.LCG
{
    /// <summary>
    /// Workspace state of a list chart group, written as XML with layout sizes stored as
    /// attributes.
    /// </summary>
    [Serializable]
    public class ListChartGroupWorkspaceItemState : WorkspaceItemState
    {
        #region Properties
        public override Guid PluginId
        {
            get
            {
                // Always reports the GuiManager plugin, so the state is restored by that plugin.
                return GuiManager.PluginId;
            }
        }
        /// <summary>
        /// Determines if its chart should be displayed as single gallery chart. 
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsGalleryMode { get; set; }

        /// <summary>
        /// The width of Panel1 in Pixel.
        /// </summary>
        [XmlAttribute]
        [Obsolete("only for backward compatibility")]
        public int Panel1Width { get; set; }

        /// <summary>
        /// The width of Panel1Width as ratio depending on its current size.
        /// </summary>
        [XmlAttribute]
        public double Panel1WidthRatio { get; set; }

        /// <summary>
        /// The width of the analyzer window in pixels.
        /// </summary>
        [XmlAttribute]
        public int AnalyzerWidth { get; set; }

        /// <summary>
        /// Serialized by name under the attribute "AnalyzerViewState"; renaming a member breaks
        /// saved workspaces.
        /// </summary>
        public enum AnalyzerViewState { Visible, Collapsed }

        /// <summary>
        /// The visibility state of the analyzer window.
        /// </summary>
        [XmlAttribute("AnalyzerViewState")]
        public AnalyzerViewState AnalyzerState { get; set; }

        /// <summary>
        /// Id of last used watch in this chart group
        /// </summary>
        [XmlAttribute]
        public Int32 WatchSaveId { get; set; }
        
        /// <summary>
        /// The state of the contained charts
        /// </summary>
        public ListOfChartsWorkspaceItemState ListOfChartsState { get; set;}
        #endregion Properties

        #region Constructor/new()/Init
        /// <summary>
        /// Parameterless constructor needed by XmlSerializer; all properties start at their
        /// defaults, so AnalyzerState starts Visible.
        /// </summary>
        public ListChartGroupWorkspaceItemState()
        {
        }
        #endregion Init
    }
}
