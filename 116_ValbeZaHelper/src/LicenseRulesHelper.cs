using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    public static class LicenseRulesHelper
    {
        public static string CleanActivationKey(string activationKey)
        {
            return null;
        }

        public static bool IsActivationKeysEqual(string activationKey1, string activationKey2)
        {
            return true;
        }

        /// <summary>
        /// Extension methods, so they are called as validator.IsTrading() on any ILicenseValidator.
        /// </summary>
        public static bool IsTrading(this ILicenseValidator validator)
        {
            return true;
        }

        public static bool IsValbeZaPlusPlus(this ILicenseValidator validator)
        {
            return true;
        }

        public static bool IsValbeZaPlusPlusDynOrders(this ILicenseValidator validator)
        {
            return true;
        }
    }
}
