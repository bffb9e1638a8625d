using System;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Describes one option contract by strike, expiry and option type, with an id unique per
    /// option.
    /// </summary>
    public interface IOptionParameter : ICloneable<OptionParameter>, ICloneable, IEquatable<OptionParameter>
    {
        /// <summary>
        /// Unique id for each option.
        /// </summary>
        /// <value>The id.</value>
        int Id { get; }

        /// <summary>
        /// Strike, expiry and option type together name the contract within its underlying.
        /// </summary>
        double Strike { get; }
        DateTime Expiry { get; }
        OptionType OptionType { get;  }

        /// <summary>
        /// Formats a OptionParameter to a string representation.
        /// </summary>
        /// <param name="symbol">The option underlying symbol, for example SPY for SPY calls.</param>
        /// <returns>String representation.</returns>
        string FormatUnderlying(string symbol);
    }
}
