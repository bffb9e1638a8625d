using ValbeZa.API;

namespace ValbeZa.API.Controls
{
    /// <summary>
    /// Indicator/Condition Reference Box category type
    /// </summary>
    public enum ApiItemsTypes
    {
        /// <summary>
        /// The numbers 0 and 1 are fixed explicitly, so they stay stable if the members are
        /// reordered.
        /// </summary>
        Indicators = 0,

        Strategies = 1
    }
}
