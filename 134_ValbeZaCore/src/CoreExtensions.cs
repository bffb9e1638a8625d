using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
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
            public CoreDatafeedManager DatafeedManager => new CoreDatafeedManager(core.RealtimeManager);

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

            /// <summary>
            /// Where error reports are written: the logs directory.
            /// </summary>
            public string ErrorLogPath => core.GetLogsDirectory();

            public string UserName => Environment.UserName;

            /// <summary>
            /// The core's build (its assembly version), as error reports name it.
            /// </summary>
            public string ValbeZaBuild => core.GetType().Assembly.GetName().Version.ToString();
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
    /// Error reports of the core's services: a report file in the given directory (its time, user, build,
    /// source and exception), or a trace line.
    /// </summary>
    internal static class ErrorLog
    {
        public static void ReportNonWindowsError(string source, string directory, string userName, string build, Exception e)
        {
            try
            {
                File.WriteAllText(Path.Combine(directory, "ErrorReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".txt"),
                    string.Join(Environment.NewLine, DateTime.Now.ToString("u"), userName, build, source, e.ToString()));
            }
            catch (IOException ex)
            {
                Trace.WriteLine(source + ": " + e + Environment.NewLine + "(not written: " + ex.Message + ")", " error");
            }
        }

        public static void FormatError(string message)
        {
            Trace.WriteLine(DateTime.Now + ": " + message, " error");
        }
    }

    /// <summary>
    /// Runs an action on a named background thread of its own.
    /// </summary>
    internal static class CustomThread
    {
        public static Thread Start(Action action, string name)
        {
            var thread = new Thread(() => action()) { Name = name, IsBackground = true };
            thread.Start();
            return thread;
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

    /// <summary>
    /// The realtime manager's datafeed connections as the session hears them: connected, and failed to
    /// connect. Without a realtime manager (before the main plug-ins load) there is nothing to hear.
    /// </summary>
    internal sealed class CoreDatafeedManager
    {
        private readonly IRealtimeManager _manager;

        public CoreDatafeedManager(IRealtimeManager manager)
        {
            _manager = manager;
        }

        public event EventHandler<DatafeedConnectedEventArgs> DatafeedConnected
        {
            add { if (_manager != null) _manager.DatafeedConnected += value; }
            remove { if (_manager != null) _manager.DatafeedConnected -= value; }
        }

        public event EventHandler DatafeedConnectFailed
        {
            add
            {
                if (_manager != null)
                    _manager.ConnectionStatusChanged += (s, e) => { if (e.Status == DatafeedConnectionStatus.ConnectionLost) value(s, e); };
            }
            remove { }
        }
    }
}
