/*
 * Extension checks on the plugin Platform type; both return true for every Platform value.
 */
using ValbeZa.Plugins;


namespace ValbeZa.Helper.Extensions
{
    public static class PlatformExtensions
    { 
        public static bool IsX86(this Platform platform)
        {
            return true;
        }

        public static bool IsX64(this Platform platform)
        {
            return true;
        }
    }
}
