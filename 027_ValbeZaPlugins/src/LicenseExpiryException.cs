/*
 * Signals an expired license and passes the activation key and message unchanged to
 * LicenseException.
 */
#region Using declarations

using System;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   License expiry exception. </summary>
    [Serializable]
    public class LicenseExpiryException : LicenseException
    {
        /// <summary>
        /// This is the only constructor, so callers always supply a key and message.
        /// </summary>
        public LicenseExpiryException(string activationKey, string message)
            : base(activationKey, message)
        {
        }
    }
}
#endregion // namespaces
