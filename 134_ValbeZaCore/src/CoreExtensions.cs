using System;
using System.ComponentModel;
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

            /// <summary>
            /// Runs handlers on the main window's thread (the GUI manager).
            /// </summary>
            public CoreDispatcher Dispatcher => new CoreDispatcher(core.GuiManager);

            /// <summary>
            /// The manager that connects the datafeeds and reports their connections.
            /// </summary>
            public IRealtimeManager DatafeedManager => core.RealtimeManager;

            /// <summary>
            /// True once the program is closing.
            /// </summary>
            public bool IsExitPending => core.ApplicationCloseToken.IsCancellationRequested;

            /// <summary>
            /// Logs a call a plug-in made that failed.
            /// </summary>
            public void NotifyInvalidCallByPlugin(string message)
            {
                core.Log?.Info(InfoLogLevel.Error, "Core", "{0}", message);
            }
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
    /// Runs a handler on the main window's thread, without waiting for it; directly when there is no main
    /// window or the caller is already on its thread.
    /// </summary>
    internal sealed class CoreDispatcher
    {
        private readonly ISynchronizeInvoke _gui;

        internal CoreDispatcher(ISynchronizeInvoke gui)
        {
            _gui = gui;
        }

        public void DoInvoke(Delegate handler, params object[] args)
        {
            if (handler == null)
                return;

            if (_gui != null && _gui.InvokeRequired)
                _gui.BeginInvoke(handler, args);
            else
                handler.DynamicInvoke(args);
        }

        public void DoInvoke(Action handler)
        {
            DoInvoke((Delegate)handler);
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
