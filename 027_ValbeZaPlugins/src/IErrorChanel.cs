/*
 * Drawing object spanning two points given by bars ago and time, drawn with the pen property named
 * pen.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Drawing;

    public interface IErrorChanel : IDrawObject
    {
        int BarsAgo1 { get; set; }

        int BarsAgo2 { get; set; }

        DateTime X1 { get; set; }

        DateTime X2 { get; set; }

        Pen pen { get; set; }
    }
}
