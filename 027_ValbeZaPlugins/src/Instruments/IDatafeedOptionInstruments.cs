using System;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Represents an option provider.
    /// </summary>
    public interface IDatafeedOptionInstruments : IDatafeed
    {
        /// <summary>
        /// A datafeed can't request additional data in timely between two datafeed responses.
        /// </summary>
        bool RequestOptionsForSingleFutureExpirationInTime { get; }

        /// <summary>
        /// Gets the available options for a specific instrument.
        /// </summary>
        /// <param name="masterInstrument">The intrument to get the expiry dates and the strike prices for.</param>
        /// <param name="ct">Cancellation token for the async operation.</param>
        /// <returns>
        /// The available options for the specified instrument (think of option chain).
        /// </returns>
        Task<AvailableOptionsParameters> GetAvailableOptionsParametersAsync(IInstrument masterInstrument, CancellationToken ct);

        /// <summary>
        /// Subscribes for the option updates for the specified instrument.
        /// </summary>
        /// <param name="option">The option.</param>
        void SubscribeOptionsUpdates(IInstrument option);

        /// <summary>
        /// Unsubscribes from the option updates for the specified instrument.
        /// </summary>
        /// <param name="option">The option.</param>
        SubscribeType UnSubscribeOptions(IInstrument option);

        /// <summary>
        /// Occurs, when an option update has been received.
        /// </summary>
        event EventHandler<OptionUpdateArgs> NewOptionsUpdate;
    }
}
