using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// settings container per each mobile app per specified credentials.
    /// </summary>
    public interface IMobileNotifierSettings : ICloneable<IMobileNotifierSettings>
    {
        /// <summary>
        /// Whether notifications go to this target.
        /// </summary>
        bool IsEnabled { get; }
        
        /// <summary>
        /// The app and credentials that this setting is for.
        /// </summary>
        IMobileNotifierDesc Target { get; }
    }
}
