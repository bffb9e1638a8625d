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
            this.contract = contract;
            this.expiry = expiry;
        }

        /// <summary>   Gets the contract. </summary>
        /// <value> The contract. </value>
        public DateTime Contract
        {
            get { return contract; }
        }

        /// <summary>   Gets the expiry. </summary>
        /// <value> The expiry. </value>
        public DateTime Expiry
        {
            get { return expiry; }
        }

        /// <summary>
        /// The expiry date as the expiry rule computed it.
        /// </summary>
        public DateTime CalculatedDateTime
        {
            get { return expiry; }
        }
        /// <summary>   Konvertiert diese Instanz zur Darstellung in einem ToString-tauglichen Format. </summary>
        /// <returns>   Stringdarstellung. </returns>
        public override string ToString()
        {
            return contract.ToString("MMM yy") + " (" + expiry.ToShortDateString() + ")";
        }
    }
}
#endregion // namespaces
