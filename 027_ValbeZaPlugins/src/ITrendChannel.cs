/*
 * A drawing object anchored at two points, each given both in bars ago and as a time, and drawn
 * with one pen.
 */
using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface ITrendChannel : IDrawObject
    {
        int BarsAgo1 { get; set; }
        int BarsAgo2 { get; set; }
        
        DateTime X1 { get; set; }
        DateTime X2 { get; set; }
        
        Pen Pen { get; set; }
    }
}
