using System;
using System.Reflection;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    internal static class CoreExtensions
    {
        extension(ICore core)
        {
            public void EngineLogDebug(InfoLogLevel level, string source, string message)
            {
                core.Log?.Info(level, source, "{0}", message);
            }

            /// <summary>
            /// The main-service session.
            /// </summary>
            public ValbeZa.Plugins.TelteNor.IAlroniaMainService Service => core.TelteNor;

            public ILicenseValidator License => core.LicenseValidator;

            /// <summary>
            /// The events of the core's datafeeds.
            /// </summary>
            public CoreDatafeeds Datafeeds => (core as ACore)?.Datafeeds;
        }

        extension(ILicenseValidator license)
        {
            public string GetActivationCode() => license?.ActivationKey;
        }

        extension(Assembly assembly)
        {
            public string ToAssemblyName() => assembly.FullName;
        }
    }

    /// <summary>
    /// The datafeeds' changes as the core reports them: a trading feed that joins or leaves (the trading
    /// manager's TradingDatafeedChanged), a datafeed whose configuration changes.
    /// </summary>
    internal sealed class CoreDatafeeds
    {
        public event EventHandler<DatafeedEventArgs> DatafeedChanged;

        public event EventHandler<TradingDatafeedChangedEventArgs> ItemsChanged;

        internal void Attach(ITradingManager tradingManager)
        {
            if (tradingManager != null)
                tradingManager.TradingDatafeedChanged += (sender, e) => ItemsChanged?.Invoke(sender, e);
        }
    }
}
