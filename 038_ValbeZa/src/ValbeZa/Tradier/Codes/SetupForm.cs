using System;

namespace ValbeZa.Tradier.Codes
{
    /// <summary>
    /// The last order request set up: its type and account (set by the order requests' Init).
    /// </summary>
    internal static class SetupForm
    {
        public static Type class_;

        public static string account_id;
    }
}
