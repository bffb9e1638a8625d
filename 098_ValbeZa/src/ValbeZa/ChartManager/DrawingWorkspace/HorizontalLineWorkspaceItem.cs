using System;
using ValbeZa.Plugins;
using System.Xml.Serialization;

using DRASALIA;


namespace ValbeZa.ChartManager.DrawingWorkspace
{
    [Serializable]
    public class HorizontalLineWorkspaceItem : StandardDrawingWorkspaceItem
    {
        #region Properties
        /// <summary>
        /// ShowMarker and Label are not filled from the chart line by any constructor, so they keep
        /// their defaults.
        /// </summary>
        public bool ShowMarker { get; set; }
		public string Label { get; set; }
        #endregion
        #region CONSTRUCTOR

        public HorizontalLineWorkspaceItem() { }

        public HorizontalLineWorkspaceItem(ChartHorizontalLine horizontalLine, PanelDescriptor panelDescriptor) : base(horizontalLine, panelDescriptor) { }

        /// <summary>
        /// Creates Drawing Class in Chart
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // Returns null, so this item is never redrawn on the chart; callers must handle null.
            return null;
        }

        #endregion
    }
}
