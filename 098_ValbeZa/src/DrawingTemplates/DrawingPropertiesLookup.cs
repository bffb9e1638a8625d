using DRASALIA;
using ValbeZa.Plugins;
using ChartDrawingCore;
using ChartDrawingProperties;
using DrawingPropertiesBase;
using LinePropertiesUI;
using ShapePropertiesUI;

namespace ChartTemplateLookup
{
    /// <summary>
    /// The properties editor and the settings panel of a drawing, for the drawing templates' editor. Written for
    /// it in place of ChartTemplateLookup/ChartTemplateLookup.cs, whose map holds its types as metadata tokens of
    /// the original assembly (not decoded; that file stays out): lines (ChartLine, with their begin and end fills)
    /// get the line panel, other drawings the shape panel.
    /// </summary>
    internal static class ChartTemplateLookup
    {
        public static DrawingPropertiesControlBase FindDrawingTemplate(IChart chart, IChartDrawing drawing)
        {
            var control = drawing is ChartLine ? (DrawingPropertiesControlBase)new LinePropertiesControl() : new ShapePropertiesControl();
            control.Chart = chart;
            control.SetProperties(drawing);
            return control;
        }

        public static ChartDrawingBase FindTemplateItem(IChartDrawing drawing)
        {
            var panel = new ChartDrawingPropertiesPanel();
            panel.SetDrawing(drawing);
            return panel;
        }
    }
}
