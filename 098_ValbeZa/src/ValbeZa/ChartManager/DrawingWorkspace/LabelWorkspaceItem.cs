#region Using declarations

using System;

using System.Dynamic;
using System.Drawing;

using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.TradingGui.Charting;
using System.Xml.Serialization;
using Newtonsoft.Json;
using DRASALIA;

using MColor = System.Drawing.Color;

// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable InconsistentNaming

#endregion

namespace ValbeZa.ChartManager.DrawingWorkspace
{
    /// <summary>
    /// Workspace item for a text label, storing its text, color and font.
    /// </summary>
    [Serializable]
    public class LabelWorkspaceItem : BaseDrawingWorkspaceItem
    {

        #region Properties
        /// <summary>
        /// Gets or sets the color of the label text
        /// </summary>
        [XmlAttribute]
        public string TextColor { get; set; }

        /// <summary>
        /// Gets or sets the label text
        /// </summary>
        [XmlAttribute]
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the font family of the label text
        /// </summary>
        [XmlAttribute]
        public string FontFamily { get; set; }

        /// <summary>
        /// Gets or sets the font size of the label text
        /// </summary>
        [XmlAttribute]
        public float FontSize { get; set; }
        #endregion

        #region Construction
        
        public LabelWorkspaceItem() { }
        
        public LabelWorkspaceItem(ChartLabel label, PanelDescriptor panelDescriptor) : base(label, panelDescriptor)
        {
            GetPropertiesFromObject(label);
        }
        #endregion

        #region Label
        /// <summary>
        /// The cast throws if the object passed in is not a ChartLabel.
        /// </summary>
        protected void GetPropertiesFromObject(Taggable taggable)
        {
            ChartLabel drawingObject = (ChartLabel)taggable;

            // Only the font family name and size are kept, so style such as bold is not stored.
            FontFamily = drawingObject.Font.FontFamily.Name;
            FontSize = drawingObject.Font.Size;
            TextColor = drawingObject.TextColor.ToHTMLColorString();
            Text = drawingObject.Text;
        }
        #endregion

        #region Label --> ICore
        /// <summary>
        /// Rebuilds the label with its stored text, color, font and time range.
        /// </summary>
        public override IChartDrawing CreateDrawing(CtlChart chart)
        {
            // The saved label at the item's point, else a new one.
            ChartLabel drawing = (ChartLabel)base.CreateDrawing(chart) ?? chart.AddNew<ChartLabel>(null, this.SelectedIndicator, "");
            drawing.Text = Text;
            drawing.TextColor = TextColor.ToColor();
            drawing.Font = new Font(FontFamily, FontSize);

#if UNRESOLVED_API
            // The label's time span, plot item, panel position, layer and ChartText appearance are of another
            // generation of the chart (Time, Plot, PlotItem, PanelPosition, DrawingLayer, ChartText).

            // The plot position is applied only when a plot was stored.
            if(!Plot.IsEmpty())
            {
                PlotItem plotItem = Plot.ConvertTo<PlotItem>();

                plotItem.PanelNumber = PanelPosition;
                // The indicator and instrument are cleared and the plot is marked with the name
                // "DBR".
                plotItem.IndicatorName = "DBR";
                plotItem.Indicator = null;
                plotItem.Instrument = null;

                // A layer of 0 is not written as a custom property.
                if (DrawingLayer != 0)
                    plotItem.SetCustomProperty("DrawingLayer", DrawingLayer);


                drawing.FromPlotItem = plotItem;
            }

            AddTags2Drawing(drawing);
            // The panel position is also set as a tag so it stays with the drawing.
            drawing.Tag.SetTag("DBRPanelPosition", PanelPosition);
#endif

            return drawing;
        }
#if UNRESOLVED_API
        /// <summary>
        /// A temporary ChartText is built only so its tag holds fill, pen and alignment in the
        /// expected format. That tag is copied to the label, then the temporary object is disposed.
        /// </summary>
        protected void AddTags2Drawing(Taggable taggable)
        {
            ChartText hack = new ChartText
            {
                Fill = ValbeZa.Helper.XmlConvertHelper.ConvertToBrush(XmlFill),
                Pen = ValbeZa.Helper.XmlConvertHelper.ConvertToPen(XmlPen),
                HorizontalAlignment = Horizontalalignment,
                VerticalAlignment = Verticalalignment
            };

            taggable.SetTag(hack.GetKeyName(), hack.Tag.GetTag(hack.GetKeyName()));
            hack.Dispose();
        }
#endif
        #endregion
    }
}
