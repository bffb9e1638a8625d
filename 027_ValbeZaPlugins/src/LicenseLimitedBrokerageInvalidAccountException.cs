#region Using declarations

using System;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   License limited brokerage invalid account exception. </summary>
    public sealed class LicenseLimitedBrokerageInvalidAccountException : ApplicationException
    {
        /// <summary>   Initializes a new instance of the LicenseLimitedBrokerageInvalidAccountException class. </summary>
        /// <param name="message">  The message. </param>
        public LicenseLimitedBrokerageInvalidAccountException(string message) : base (message)
        {
        }
    }
}
#endregion // namespaces
