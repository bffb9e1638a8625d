#region namespaces

using System;

namespace ValbeZa.Plugins
{
    /// <summary>   Enthält den möglichen Expiry für einen gegebenen Future-Kontrakt. </summary>
    public class FutureExpiry
    {
        /// <summary>   Das Contract. </summary>
        private readonly DateTime contract;

        /// <summary>   Datum des letzten Kaufes (möglich). </summary>
        private readonly DateTime expiry;

        /// <summary>   Constructor. </summary>
        public FutureExpiry(DateTime contract, DateTime expiry)
        {
        }

        /// <summary>   Gets the contract. </summary>
        /// <value> The contract. </value>
        public DateTime Contract
        {
            // Returns the readonly field, which the constructor does not assign, so it holds
            // default(DateTime), 01/01/0001.
            get { return contract; }
        }

        /// <summary>   Gets the expiry. </summary>
        /// <value> The expiry. </value>
        public DateTime Expiry
        {
            // Same as Contract: the field keeps DateTime.MinValue whatever expiry date was passed
            // in.
            get { return expiry; }
        }
        /// <summary>   Konvertiert diese Instanz zur Darstellung in einem ToString-tauglichen Format. </summary>
        /// <returns>   Stringdarstellung. </returns>
        public override string ToString()
        {
            // Returns null, so string concatenation prints nothing and string.Format shows an
            // empty value for this object.
            return null;
        }
    }
}
#endregion // namespaces
