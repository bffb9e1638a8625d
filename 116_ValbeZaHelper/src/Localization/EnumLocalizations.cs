using ValbeZa.CommonResources;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Defines string localizations dictionaries for plugin specific enumerations.
    /// </summary>
    public static class EnumLocalizations
    {
        /// <summary>
        /// Gives the display text for a replay data state; here it always returns null.
        /// </summary>
        public static string ToLocalizedString(this ReplayDataState state)
        {
            return null;
        }
    }
}
