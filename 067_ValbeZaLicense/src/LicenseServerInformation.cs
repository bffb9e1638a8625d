/*
 * Stores the state of a license as settable properties: activation key, demo flag, user details,
 * expiry and order dates, product and key settings, a database timestamp and an online flag. Two
 * read-only properties compare a stored date with the current local date to report expiry. A new
 * instance starts as a demo and online, with all three dates at one fixed default and the user
 * fields null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.License
{
    internal sealed class LicenseServerInformation
    {
        internal string ActivationKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return activationKey; } [MethodImpl(MethodImplOptions.NoInlining)] set { activationKey = value; } }
        internal bool IsDemo { [MethodImpl(MethodImplOptions.NoInlining)] get { return isDemo; } [MethodImpl(MethodImplOptions.NoInlining)] set { isDemo = value; } }
        internal string UserEmail { [MethodImpl(MethodImplOptions.NoInlining)] get { return userEmail; } [MethodImpl(MethodImplOptions.NoInlining)] set { userEmail = value; } }
        internal string UserFullName { [MethodImpl(MethodImplOptions.NoInlining)] get { return userFullName; } [MethodImpl(MethodImplOptions.NoInlining)] set { userFullName = value; } }
        internal string UserCompany { [MethodImpl(MethodImplOptions.NoInlining)] get { return userCompany; } [MethodImpl(MethodImplOptions.NoInlining)] set { userCompany = value; } }
        internal string UserData { [MethodImpl(MethodImplOptions.NoInlining)] get { return userData; } [MethodImpl(MethodImplOptions.NoInlining)] set { userData = value; } }
        internal DateTime LicenseExpire { [MethodImpl(MethodImplOptions.NoInlining)] get { return licenseExpire; } [MethodImpl(MethodImplOptions.NoInlining)] set { licenseExpire = value; } }
        internal DateTime OrderDate { [MethodImpl(MethodImplOptions.NoInlining)] get { return orderDate; } [MethodImpl(MethodImplOptions.NoInlining)] set { orderDate = value; } }
        internal int QlmProductId { [MethodImpl(MethodImplOptions.NoInlining)] get { return qlmProductId; } [MethodImpl(MethodImplOptions.NoInlining)] set { qlmProductId = value; } }
        internal string QlmEncryptionKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return qlmEncryptionKey; } [MethodImpl(MethodImplOptions.NoInlining)] set { qlmEncryptionKey = value; } }
        internal string QlmAuthorisationKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return qlmAuthorisationKey; } [MethodImpl(MethodImplOptions.NoInlining)] set { qlmAuthorisationKey = value; } }
        internal string QlmPublicKey { [MethodImpl(MethodImplOptions.NoInlining)] get { return qlmPublicKey; } [MethodImpl(MethodImplOptions.NoInlining)] set { qlmPublicKey = value; } }
        internal DateTime DatabaseTimestamp { [MethodImpl(MethodImplOptions.NoInlining)] get { return databaseTimestamp; } [MethodImpl(MethodImplOptions.NoInlining)] set { databaseTimestamp = value; } }
        /// <summary>
        /// Compares with DateTime.Today, whose time part is midnight, using strict less-than, so an
        /// expiry at any time today or later still counts as valid. Only a value before today's
        /// midnight reports expired.
        /// </summary>
        internal bool IsExpired { [MethodImpl(MethodImplOptions.NoInlining)] get { return licenseExpire < DateTime.Today; } }
        /// <summary>
        /// Uses the same rule as IsExpired, but applies it to databaseTimestamp instead of
        /// licenseExpire.
        /// </summary>
        internal bool IsSaveExpired { [MethodImpl(MethodImplOptions.NoInlining)] get { return databaseTimestamp < DateTime.Today; } }
        internal bool IsOnline { [MethodImpl(MethodImplOptions.NoInlining)] get { return isOnline; } [MethodImpl(MethodImplOptions.NoInlining)] set { isOnline = value; } }

        private string activationKey;
        /// <summary>
        /// isDemo and isOnline both start true, so a new instance reports a demo that is online
        /// until these are set.
        /// </summary>
        private bool isDemo = true;
        private string userEmail;
        private string userFullName;
        private string userCompany;
        private string userData;
        /// <summary>
        /// The shared default date lies before today, so IsExpired and IsSaveExpired both return
        /// true on a new instance until licenseExpire and databaseTimestamp are assigned.
        /// </summary>
        private DateTime licenseExpire = new DateTime(2008, 1, 1);
        private DateTime orderDate = new DateTime(2008, 1, 1);
        private int qlmProductId = 0;
        /// <summary>
        /// The encryption key starts as the literal text N/A, while the authorisation and public
        /// keys start as null, so the three behave differently under a null or empty check.
        /// </summary>
        private string qlmEncryptionKey = @"N/A";
        private string qlmAuthorisationKey = null;
        private string qlmPublicKey = null;
        private DateTime databaseTimestamp = new DateTime(2008, 1, 1);
        private bool isOnline = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LicenseServerInformation() { }
    }
}
