using System;
using System.Drawing;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;

namespace ValbeZa.Plugins.ZendaRia.Models
{
    /// <summary>
    /// A shared signal with direction, time, instrument, time frame and an optional price.
    /// </summary>
    public interface IZendaRiaSignal : IZendaRiaSharedData
    {
        /// <summary>
        /// Gets the description of the signal.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the time of the signal.
        /// </summary>
        DateTime Timestamp { get; }

        /// <summary>
        /// Gets the direction of the signal.
        /// </summary>
        SignalType Direction { get; }

        /// <summary>
        /// Gets the background color of the signal in the chart window.
        /// </summary>
        Color Color { get; }

        /// <summary>
        /// Gets the instrument associated with the signal.
        /// </summary>
        IInstrument Instrument { get; }

        /// <summary>
        /// Gets the time frame associated with the signal.
        /// </summary>
        ITimeFrame TimeFrame { get; }

        /// <summary>
        /// Gets the source of the signal.
        /// </summary>
        ISignalSource Source { get; }

        /// <summary>
        /// Gets the price of the signal.
        /// </summary>
        double? Price { get; }

        /// <summary>
        /// Gets the url of the post.
        /// </summary>
        Uri PostUrl { get; }

        /// <summary>
        /// Gets the post id.
        /// </summary>
        long PostId { get; }
    }
}
