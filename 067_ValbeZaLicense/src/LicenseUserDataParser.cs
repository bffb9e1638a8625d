using System;
using System.Collections.Generic;
using ValbeZa.Helper;
using ValbeZa.Helper.Extensions;
using System.Runtime.CompilerServices;

namespace ValbeZa.License
{
    /// <summary>
    /// Reads the licensed tools, and the expiry date of each, from the user data text.
    /// </summary>
    internal sealed class LicenseUserDataParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LicenseUserDataParser(string userData) { }
        /// <summary>
        /// Maps each tool name to its expiry date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Dictionary<string, DateTime> ParseTools() { return null; }

        /// <summary>
        /// Set once in the constructor; ParseTools reads it again on each call.
        /// </summary>
        private readonly string userData;
    }
}
