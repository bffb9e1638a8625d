#region Using declarations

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
        }
        /// <summary>   Gets the instrument. </summary>
        /// <value> The instrument. </value>
        public IInstrument Instrument
        {
            // The constructor stores none of its arguments, and this getter returns null rather
            // than the readonly field.
            get { return null; }
        }

        /// <summary>   Gets name of the group. </summary>
        /// <value> The name of the group. </value>
        public string GroupName
        {
            // Always null, regardless of the groupName passed to the constructor.
            get { return null; }
        }
        /// <summary>   Gets the this year expiry dates. </summary>
        /// <value> The this year expiry dates. </value>
        public ReadOnlyCollection<FutureExpiry> ThisYearExpiryDates
        {
            // Always null, not an empty collection; enumerating it without a null check throws
            // NullReferenceException.
            get { return null; }
        }
    }
}
#endregion // namespaces
