/*
 * A drawing object between two points, each set by bars ago or a time on X and by a double Y
 * value, and drawn with a Pen.
 */
using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface ITrendLine : IDrawObject
    {
        int BarsAgo1 { get; set; }
        int BarsAgo2 { get; set; }
        
        DateTime X1 { get; set; }
        DateTime X2 { get; set; }
        
        double Y1 { get; set; }
        double Y2 { get; set; }
        
        Pen Pen { get; set; }
    }
}
