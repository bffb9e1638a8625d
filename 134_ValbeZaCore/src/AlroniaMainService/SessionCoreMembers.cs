using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.JobsScheduling;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.TelteNor.Econob;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// The core as the main-service session (Service.cs) names it: its instruments, activated accounts,
    /// brokers, system variables, start page and windows, each on what the core holds.
    /// </summary>
    internal static class SessionCoreMembers
    {
        extension(ICore core)
        {
            /// <summary>
            /// The instruments the core holds.
            /// </summary>
            public CoreInstruments Instruments => new CoreInstruments(core);

            public IEnumerable<IInstrument> InstrumentNodes => core.InstrumentManager?.Instruments ?? Enumerable.Empty<IInstrument>();

            public CoreSystemVariables SystemVariables => new CoreSystemVariables();

            public CoreStartPageLayout StartPageLayout => new CoreStartPageLayout();

            /// <summary>
            /// When the program started.
            /// </summary>
            public DateTime LastExecutionTime => System.Diagnostics.Process.GetCurrentProcess().StartTime;

            public IEnumerable<Account> ActivatedAccounts => (core.TelteNor as Service)?.ActivatedAccounts ?? Enumerable.Empty<Account>();

            public CoreBrokerAccounts BrokerAccounts => new CoreBrokerAccounts(core);

            /// <summary>
            /// The brokers the core's datafeed managers connect to.
            /// </summary>
            public IEnumerable<BrokerEnvironment> BrokerEnvironments =>
                (core.DatafeedManagers ?? Enumerable.Empty<IDatafeedManager>()).Select(m => new BrokerEnvironment { DisplayName = m.Name });

            /// <summary>
            /// The broker is the one a datafeed of the core connects to.
            /// </summary>
            public bool CheckIfDefaultBroker(string masterBroker) =>
                core.BrokerEnvironments.Any(e => string.Equals(e.DisplayName, masterBroker, StringComparison.OrdinalIgnoreCase));

            /// <summary>
            /// An activation message for an account at its broker: logged for the broker's connection.
            /// </summary>
            public void SendServerMessage(string accountKey, string masterBroker, string messageValue, string details)
            {
                core.Log?.Info(InfoLogLevel.Info, "TelteNor", "Activation message for {0} at {1}: {2} {3}", accountKey, masterBroker, messageValue, details);
            }

            public bool DebugMode => System.Diagnostics.Debugger.IsAttached;

            /// <summary>
            /// No remote control in this build: the message windows are left as they are. Service.cs's
            /// ReopenMessageWindows only tests it for null; no type or member of it stands in the code.
            /// </summary>
            public object RemoteControl => null;

            public IEnumerable<MessageChartWindow> ChartWindows => Enumerable.Empty<MessageChartWindow>();

            public IEnumerable<MessageWatchList> WatchLists => Enumerable.Empty<MessageWatchList>();
        }

        extension(IInstrument instrument)
        {
            /// <summary>
            /// The instrument's code as the service names it: its symbol.
            /// </summary>
            public string Code => instrument.Symbol;

            public bool IsMarketDepthInstrument => instrument.IsValid;
        }

        extension(DateTime time)
        {
            /// <summary>
            /// The time, taken as the given zone's, in UTC.
            /// </summary>
            public DateTime ToValbeZaTimeZone(TimeZoneInfo zone) =>
                TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), zone ?? TimeZoneInfo.Utc);
        }

        extension(DatafeedEventArgs e)
        {
            public IAccount Account => e.Datafeed?.AccountConnection?.Accounts.FirstOrDefault();

            public BrokerAccountType BrokerAccountType => e.Account?.BrokerAccountType ?? BrokerAccountType.Unknown;

            public string AccountNumber => e.Account?.Name;

            public string MasterBroker => e.Datafeed?.AccountConnection?.MasterBroker;
        }

        extension(IAccount account)
        {
            public string AccountNumber => account.Name;

            public string MasterBroker => account.AccountConnection?.MasterBroker;
        }

        extension(IMobileNotifierDesc target)
        {
            public string GetApplicationId() => target.DeviceType.ToString();

            public string GetApplicationKey() => target.DeviceId;
        }

        extension(ValbeZa.Plugins.TelteNor.Econob.EconobSentimentsRequest request)
        {
            public IEnumerable<string> Instruments => new[] { request.Instrument?.Symbol };

            /// <summary>
            /// The request's period: its length (weeks), none before it, over the last year.
            /// </summary>
            public int WeeksRange => request.Period?.Value ?? 0;

            public int WeeksDelta => 0;

            public int YrsBack => 1;
        }

        extension(ValbeZa.Plugins.TelteNor.Econob.EconobSubscriptionAvgPeriod period)
        {
            public long TicksOffset => period.TimeFrame == null ? 0 : period.TimeFrame.Interval.Ticks;
        }

        extension(IJobDescriptor job)
        {
            ServiceJob ServiceJob => job.Tag as ServiceJob ?? new ServiceJob();

            public string Key => job.ServiceJob.Key ?? job.Name;
            public ServiceJobPackage Package => job.ServiceJob.Package;
            public DateTime ActiveFrom => job.ServiceJob.ActiveFrom;
            public DateTime? ActiveTo => job.ServiceJob.ActiveTo;
            public DateTime WorkTime => job.ScheduleTimestamp;
            public ITimeFrame BarInterval => job.ServiceJob.BarInterval;
            public AlroniaMarketSegment MarketSegment => job.ServiceJob.MarketSegment;
            public bool? EnableRegularPingTimer => job.ServiceJob.EnableRegularPingTimer;
            public object Context => job.ServiceJob.Context;
        }
    }

    /// <summary>
    /// The instruments the core holds; DownloadAllAsync has the instrument manager synchronize them with
    /// its datafeed managers.
    /// </summary>
    internal sealed class CoreInstruments : IEnumerable<IInstrument>
    {
        readonly ICore core;

        public CoreInstruments(ICore core)
        {
            this.core = core;
        }

        public Task DownloadAllAsync()
        {
            var manager = core.InstrumentManager;
            return manager == null ? Task.FromResult(0) : manager.SynchronizeInstrumentsDueConfig(core.DatafeedManagers ?? Enumerable.Empty<IDatafeedManager>());
        }

        public IEnumerator<IInstrument> GetEnumerator() => core.InstrumentNodes.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The service's time zone (UTC), its period serial and the ping interval of its jobs.
    /// </summary>
    internal sealed class CoreSystemVariables
    {
        public TimeZoneInfo ValbeZaTimeZone => TimeZoneInfo.Utc;

        public long PeriodSerial => 0;

        public TimeSpan PingInterval => TimeSpan.FromMinutes(1);
    }

    /// <summary>
    /// The start page: not shown on start-up, so no message counts as outdated by it.
    /// </summary>
    internal sealed class CoreStartPageLayout
    {
        public bool ShowOnStartup => false;

        public bool ShowOnlyNewNotifications => false;
    }

    internal sealed class CoreBrokerAccounts
    {
        readonly ICore core;

        public CoreBrokerAccounts(ICore core)
        {
            this.core = core;
        }

        /// <summary>
        /// The account of the first connected datafeed.
        /// </summary>
        public IAccount CurrentAccount =>
            (core.RealtimeManager?.ConnectedConnections ?? Enumerable.Empty<IDatafeed>())
                .Select(d => d.AccountConnection?.Accounts.FirstOrDefault()).FirstOrDefault(a => a != null);
    }

    internal sealed class BrokerEnvironment
    {
        public string DisplayName { get; set; }

        public int Options { get; set; }
    }

    [Flags]
    internal enum BrokerEnvironmentOptions
    {
        None = 0,
        DontSendActivationMessages = 1
    }

    internal enum AlroniaMarketSegment
    {
        All,
        OnlyOpenTradingTime,
        OnlyNotOpenTradingTime
    }

    /// <summary>
    /// What a package's job scheduled on the service carries (in its descriptor's tag).
    /// </summary>
    internal sealed class ServiceJob
    {
        public string Key { get; set; }
        public ServiceJobPackage Package { get; set; } = new ServiceJobPackage();
        public DateTime ActiveFrom { get; set; }
        public DateTime? ActiveTo { get; set; }
        public ITimeFrame BarInterval { get; set; }
        public AlroniaMarketSegment MarketSegment { get; set; }
        public bool? EnableRegularPingTimer { get; set; }
        public object Context { get; set; }
    }

    internal sealed class ServiceJobPackage
    {
        public List<PackageMethod> Methods { get; set; } = new List<PackageMethod>();
    }

    /// <summary>
    /// A chart window that shows server messages. Only Service.cs's ReopenMessageWindows names it (and the
    /// watch list below): no message opens one or hands it generic messages, so nothing implements either.
    /// </summary>
    internal abstract class MessageChartWindow
    {
        public abstract bool IsClosed { get; }
        public abstract void OpenChartWindow();
        public abstract void BringToFront();
        public abstract int? RemoveNewGenericMessages();
    }

    /// <summary>
    /// A watch list that shows server messages.
    /// </summary>
    internal abstract class MessageWatchList
    {
        public abstract bool IsClosed { get; }
        public abstract void OpenWatchListWindow();
        public abstract void ConnectToMessages();
        public abstract void DisconnectMessages();
        public abstract int? RemoveNewGenericMessages();
    }
}
