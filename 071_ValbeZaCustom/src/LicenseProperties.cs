using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Custom
{
    /// <summary>
    /// A licence key's validity: the day it ends and whether it ends at all.
    /// </summary>
    public class LicenseKeyValidTill
    {
        public LicenseKeyValidTill(DateTime validTill, bool isLimited)
        {
            ValidTill = validTill;
            IsLimited = isLimited;
        }

        public DateTime ValidTill { get; private set; }

        public bool IsLimited { get; private set; }

        public bool IsValid
        {
            get { return !IsLimited || DateTime.Now < ValidTill; }
        }
    }

    /// <summary>
    /// The licence keys of a licensed indicator.
    /// </summary>
    public class LicenseProperties
    {
        private readonly Guid licenseGuid;
        private readonly Dictionary<string, LicenseKeyValidTill> keys;

        public LicenseProperties(Guid licenseGuid, Dictionary<string, LicenseKeyValidTill> keys)
        {
            this.licenseGuid = licenseGuid;
            this.keys = keys;
        }

        /// <summary>
        /// The names of the keys still valid; a product or name, when given, must be a key's name.
        /// </summary>
        public IEnumerable<string> GetLicenses(string product, string name)
        {
            return keys.Where(k => k.Value.IsValid
                && (product == null || string.Equals(k.Key, product, StringComparison.OrdinalIgnoreCase) || string.Equals(k.Key, name, StringComparison.OrdinalIgnoreCase)))
                .Select(k => k.Key);
        }
    }
}
