using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// An analyzer session holds no configuration for the escort asked.
    /// </summary>
    [Serializable]
    public class StrategyConfigurationNotFoundException : Exception
    {
        public StrategyConfigurationNotFoundException(string sessionName, string escort)
            : base(string.Format("Analyzer session '{0}' has no configuration for '{1}'.", sessionName, escort))
        {
            SessionName = sessionName;
            Escort = escort;
        }

        public string SessionName { get; }

        public string Escort { get; }
    }
}
