/*
 * Turns a semicolon-separated user data string, given once to the constructor, into a
 * case-insensitive map from tool name to date.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Helper;
using ValbeZa.Helper.Extensions;
using System.Runtime.CompilerServices;

namespace ValbeZa.License
{
    internal sealed class LicenseUserDataParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LicenseUserDataParser(string userData)
        {
            this.userData = userData;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Dictionary<string, DateTime> ParseTools()
        {
            // "Tool=yyyy-MM-dd" entries separated by ';'; an entry without a valid date is left out.
            var tools = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
            // Null input is treated as empty and yields an empty map, and empty segments such as
            // the one between ';;' are dropped.
            foreach (var entry in (userData ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // An entry with no '=', or with more than one, gives a part count other than two
                // and is skipped.
                var parts = entry.Split('=');
                DateTime expiry;
                // Names are trimmed and keys ignore case, so a later 'draw=…' entry overwrites an
                // earlier 'Draw=…' entry.
                if (parts.Length == 2 && DateTime.TryParseExact(parts[1].Trim(), "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out expiry))
                    tools[parts[0].Trim()] = expiry;
            }
            return tools;
        }

        private readonly string userData;
    }
}
