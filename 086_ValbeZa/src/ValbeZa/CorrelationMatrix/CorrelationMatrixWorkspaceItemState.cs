/*
 * Workspace state for a correlation matrix, written to XML: chart, period, view, symbols, layout,
 * template and zoom. PluginId is tied to Manager.PluginGuid.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.CorrelationMatrix
{
    public sealed class CorrelationMatrixWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// This property has a getter only, so XmlSerializer does not write it. Its value always
        /// comes from Manager.
        /// </summary>
        public override Guid PluginId => Manager.PluginGuid;

        [XmlAttribute]
        public int ChartId { get; set; }

        [XmlAttribute]
        public int Period { get; set; }

        [XmlAttribute]
        public CorrelationView View { get; set; }

        [XmlAttribute]
        public int ChartIndicatorId { get; set; }

        [XmlAttribute]
        public string SecondarySymbol { get; set; }

        [XmlElement]
        public List<string> Symbols { get; set; }

        [XmlElement]
        public LayoutState LayoutState { get; set; }

        [XmlElement]
        public CorrelationMatrixTemplateItem Template { get; set; }

        /// <summary>
        /// Unlike the scalar settings above, the zoom level is written as a child element rather
        /// than an attribute.
        /// </summary>
        [XmlElement]
        public int ZoomLevel { get; set; }
    }

    /// <summary>
    /// Holds the splitter width saved as part of this workspace state.
    /// </summary>
    public sealed class LayoutState
    {
        [XmlAttribute]
        public double SplitterWidth { get; set; }
    }
}
