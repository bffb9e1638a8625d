#region Using declarations

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValbeZa.Plugins;

#endregion // using


#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   Liste von FutureExpiry für eine gegebene Instrument-Gruppe. </summary>
    public class FutureExpiries
    {
        /// <summary>   Das Instrument. </summary>
        private readonly IInstrument instrument;
        /// <summary>   Name der Instrumentengruppe. </summary>
        private readonly string groupName;
        /// <summary>   Die Contracts. </summary>
        private readonly ReadOnlyCollection<FutureExpiry> expiries;

        /// <summary>   Constructor. </summary>
        public FutureExpiries(IInstrument instrument, string groupName, ReadOnlyCollection<FutureExpiry> thisYearExpiryDates)
        {
            this.instrument = instrument;
            this.groupName = groupName;
            this.expiries = thisYearExpiryDates;
        }
        /// <summary>   Gets the instrument. </summary>
        /// <value> The instrument. </value>
        public IInstrument Instrument
        {
            get { return instrument; }
        }

        /// <summary>   Gets name of the group. </summary>
        /// <value> The name of the group. </value>
        public string GroupName
        {
            get { return groupName; }
        }
        /// <summary>   Gets the this year expiry dates. </summary>
        /// <value> The this year expiry dates. </value>
        public ReadOnlyCollection<FutureExpiry> ThisYearExpiryDates
        {
            get { return expiries; }
        }

        /// <summary>
        /// The contract expiring on the given date, for an instrument that rolls over to it.
        /// </summary>
        public static IList<FutureExpiry> GetExpiries(DateTime expiryDate, string symbol, InstrumentType instrumentType)
        {
            return new[] { new FutureExpiry(new DateTime(expiryDate.Year, expiryDate.Month, 1), expiryDate) };
        }
    }
}
#endregion // namespaces
