using System;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// A manager, for options processing.
    /// </summary>
    public interface IOptionsManager
    {
        /// <summary>
        /// A reference to the core.
        /// </summary>
        ICore Core { get; }

        /// <summary>
        /// Gets the option chain.
        /// </summary>
        /// <param name="masterInstrument">The master instrument.</param>
        /// <param name="cachedOnly">if set to <c>true</c> [cached only].</param>
        /// <returns>
        /// The the chain of options for the specified master instrument.
        /// </returns>
        Task<IOptionsChain> GetOptionChainAsync(IInstrument masterInstrument, bool cachedOnly = false);

        /// <summary>
        /// Gets the instrument for the specified option details, creating it if doesn't exists yet.
        /// </summary>
        /// <param name="underlying">The option underlying.</param>
        /// <param name="datafeedId">The datafeed id.</param>
        /// <param name="pointValue">The point value.</param>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="currency">The currency.</param>
        /// <param name="exchange">The exchange.</param>
        /// <param name="alternativeExchanges">The alternative exchanges.</param>
        /// <param name="description">The description.</param>
        /// <returns>The requested instrument, creating it if it doesn't exist.</returns>
        IInstrument GetOrCreateInstrument(
            OptionUnderlying underlying,
            Guid datafeedId,
            double? pointValue = null,
            InstrumentType? instrumentType = null,
            Currencies? currency = null,
            Exchanges? exchange = null,
            Exchanges[] alternativeExchanges = null,
            string description = null);

        /// <summary>
        /// Gets the expiry mode of the underlying option.
        /// Can only return a value, if the option has been initialized.
        /// </summary>
        /// <param name="expiry">The expiry date.</param>
        /// <returns>The expiry mode, if the underlying option has been initialized or null, if it is not.</returns>
        OptionExpiryMode? GetExpiryMode(DateTime expiry);
    }
}
