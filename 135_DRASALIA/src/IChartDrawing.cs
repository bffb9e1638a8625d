/*
 * Extends the panel-object contract with an id, a properties tag, visibility, a drawing-mode flag
 * and a rectangle for each panel.
 */
using System.Drawing;
using System.Drawing.Design;
using DRASALIA.Tags;


namespace DRASALIA
{
    public interface IChartDrawing : IChartPanelObject
    {
        string Id { get; set; }
        DRASALIA.Tags.Tag PropertiesTag { get; }
        Rectangle GetDrawingSize(ChartPanel panel);
        bool IsDrawingMode { get; }
        bool IsVisible { get; set; }
    }
}
