using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Represents an option chain.
    /// </summary>
    public interface IOptionsChain
    {
        /// <summary>
        /// Gets a collection of all options (calls and puts) grouped by expiry. 
        /// </summary>
        /// <value>The options.</value>
        Dictionary<DateTime, IList<ICallPutOptionPair>> Options { get; }

        /// <summary>
        /// Gets the master instrument.
        /// </summary>
        /// <value>The master instrument.</value>
        IInstrument MasterInstrument { get; }

        /// <summary>
        /// Gets the master expiry.
        /// </summary>
        /// <value>The master expiry.</value>
        DateTime MasterExpiry { get; }

        /// <summary>
        /// Gets a collection of all expiry dates.
        /// </summary>
        /// <value>The expiry list.</value>
        IList<DateTime> ExpiryList { get; }

        /// <summary>
        /// Gets a collection of all regular expiries in the chain
        /// </summary>
        IList<DateTime> RegularExpiryList { get; }

        /// <summary>
        /// Defines, if the chain has data.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets the list of strike prices for the specified expiry date.
        /// </summary>
        /// <param name="expiry">The expiry.</param>
        /// <returns>List of strikes for the specified expiry date.</returns>
        IEnumerable<double> GetStrikes(DateTime expiry);
    }
}
