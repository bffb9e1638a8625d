using System;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class LicenseRulesHelper
    {
        /// <summary>
        /// The key without separators or spaces: its letters and digits only.
        /// </summary>
        public static string CleanActivationKey(string activationKey)
        {
            return activationKey == null ? null : new string(activationKey.Where(char.IsLetterOrDigit).ToArray());
        }

        public static bool IsActivationKeysEqual(string activationKey1, string activationKey2)
        {
            var key1 = CleanActivationKey(activationKey1);
            return !string.IsNullOrEmpty(key1) && string.Equals(key1, CleanActivationKey(activationKey2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Extension methods, so they are called as validator.IsTrading() on any ILicenseValidator.
        /// Trading (orders, trades) comes with the Base and Mercury editions; without a validator, false.
        /// </summary>
        public static bool IsTrading(this ILicenseValidator validator)
        {
            return validator != null && (validator.IsBase || validator.IsMercury);
        }

        /// <summary>
        /// The Andromeda edition, the one the dynamic orders come with; without a validator, false.
        /// </summary>
        public static bool IsValbeZaPlusPlus(this ILicenseValidator validator)
        {
            return validator != null && validator.IsAndromeda;
        }

        public static bool IsValbeZaPlusPlusDynOrders(this ILicenseValidator validator)
        {
            return IsValbeZaPlusPlus(validator);
        }
    }
}
