/*
 * How a time alert is drawn on charts: color, width, dash style and a displayed flag, plus a
 * read-only instrument collection with add, remove and IsVisibleFor calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValbeZa.Plugins
{
    public interface ITimeAlertChartOptions
    {
        Color Color { get; }
        int Width { get; }
        DashStyle DashStyle { get; }

        bool IsDisplayed { get; }
        IReadOnlyCollection<IInstrument> Instruments { get; }

        bool IsVisibleFor(IInstrument instrument);

        void AddInstrument(IInstrument instrument);
        void RemoveInstrument(IInstrument instrument);
    }
}
