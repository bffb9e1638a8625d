using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Instrument properties kept in the permanent instruments cache.
    /// </summary>
    [Serializable]
    public class CachedProperties
    {
    }
}
