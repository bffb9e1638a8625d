/*
 * Builds the license name shown for a core, and a window caption that appends that name to the
 * core's description.
 */
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.License
{
    internal static class LicenseFormatter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLicenseDisplayName(ICore core)
        {
            // Only the Discovery core type is renamed to the constant; any other type shows its
            // enum member name.
            return core.CoreType == CoreType.Discovery ? Discovery : core.CoreType.ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWindowCaptionWithLicenseDisplayName(ICore core)
        {
            return core.Description + " - " + GetLicenseDisplayName(core);
        }

        internal const string Discovery = @"Andromeda-Sim";
    }
}
