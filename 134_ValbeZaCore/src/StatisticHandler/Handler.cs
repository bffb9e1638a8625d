using ValbeZa.Core.AlroniaMainService;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ValbeZa.Core.StatisticHandler
{
    internal sealed class Handler : IInitable, IUsageStatistics
    {
        private readonly List<SendUsageStatisticsEntry> _entries;
        private readonly TimeSpan? _timeSpanFilter;
        private Func<string, string, string, bool> _filterAction = delegate { return false; }; // nothing is sent until the configuration is applied

        private Service Service
        {
            get { return _core.Service as Service; }
        }

        private readonly ICore _core;

        public Handler(ICore core)
        {
            _core = core;

            _entries = new List<SendUsageStatisticsEntry>();
#if TEST
            _timeSpanFilter = TimeSpan.FromSeconds(0.001D);
#elif DEBUG
#else
            _timeSpanFilter = TimeSpan.FromSeconds(1.0D);
#endif
        }

        public void Init()
        {
            var scheduler = _core.Plugins.GetCoreComponents<ITimerService>().FirstOrDefault();
            if(scheduler != null)
                scheduler.StartTicking(scheduler.DefaultNonGuiNormalUpdateTimeout, OnTimerTicking);
            else
                System.Diagnostics.Debug.WriteLine("ERROR: No TimerService found, Usage Statistics not active");

            Service.LogOn += LoginManager_LogOn;

            _core.Datafeeds.DatafeedChanged += Datafeeds_DatafeedChanged;
            _core.Datafeeds.ItemsChanged += Datafeeds_ItemsChanged;
        }

        private async void LoginManager_LogOn(object sender, EventArgs e)
        {
            try
            {
                await ApplyConfigurationAsync();
            }
            catch(Exception ex)
            {
                _core.Log.Info(InfoLogLevel.Warning, nameof(Handler), ex.ToString());
            }
        }

        private async Task ApplyConfigurationAsync()
        {
            var configuration = await GetConfigurationAsync();

            if(configuration == null || !configuration.IsActive)
            {
                _filterAction = delegate { return false; }; // skip all statistics, effectively deactivate them
                return;
            }

            _filterAction = (module, context, @event) =>
            {
                switch(@event)
                {
                    case "GeneralWindowCreated":
                        return configuration.IsGeneralWindowCreatedEnabled;
                    case "ChartWindowCreated":
                        return configuration.IsChartWindowCreatedEnabled;
                    case "DataFeedCreated":
                        return configuration.IsDataFeedCreatedEnabled;
                    case "AccountCreated":
                        return configuration.IsAccountCreatedEnabled;
                    case "WindowOpened":
                        return configuration.IsWindowOpenedEnabled;
                    case "ElementClicked":
                        return configuration.IsElementClickedEnabled;
                    default:
                        return true;
                }
            };
        }

        private async Task<ValbeZaUsageStatisticsConfiguration> GetConfigurationAsync()
        {
            var response = _core.Plugins.GetCoreComponents<IUsageStatisticsSettings>();
            var item = response.FirstOrDefault();
            if(item != null)
                return item.Configuration;

            var statisticId = _core.License.GetActivationCode();
            var json = await Service.DownloadConfigurationAsync(statisticId);
            return JsonConvert.DeserializeObject<ValbeZaUsageStatisticsConfiguration>(json);
        }

        public void SendStatistic(string module, string @event)
        {
            SendStatistic(module, "<empty>", @event);
        }

        public void SendStatistic(string module, string context, string @event)
        {
            if(!_filterAction(module, context, @event))
                return;

            var entry = new SendUsageStatisticsEntry(module, @event, _core.License.GetActivationCode(),
                context);

            _entries.Add(entry);
        }

        public void SendStatistic(object clickedItem, string context, string @event)
        {
            var assemblyName = clickedItem.GetType().Assembly.ToAssemblyName();
            var nameText = assemblyName.Split(',').FirstOrDefault() ?? assemblyName;
            SendStatistic(nameText, context, @event);
        }

        #region SendUsageStatisticsEntries

        private async void SendEntries(object sender, EventArgs e)
        {
            var entries = _entries.ToList();
            _entries.Clear();
            try
            {
                await Service.SendStatisticAsync(entries).ConfigureAwait(false);
            }
            catch(Exception ex)
            {
                _core.Log.Info(InfoLogLevel.Warning, nameof(Handler), ex.ToString());
            }
        }

        private void OnTimerTicking(ITimerService scheduler, int timeout, object state)
        {
            if(_entries.Count > 0)
                SendEntries(this, EventArgs.Empty);
        }

        #endregion SendUsageStatisticsEntries

        #region Event Handler

        private void Datafeeds_DatafeedChanged(object sender, DatafeedEventArgs e)
        {
            if(!DataFeedFilter(e))
                return;
            SendStatistic(sender, e.Change.ToString(), "DataFeedCreated");
        }

        private bool DataFeedFilter(DatafeedEventArgs a)
        {
            // Bugfix: OperationCode.Del is still triggered sometimes even during Import
            return a.Change == OperationCode.Import
                || a.Change == OperationCode.Add
                || a.Change == OperationCode.Update;
        }

        private void Datafeeds_ItemsChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            if(e.Changed != CollectionChanged.Added)
                return;
            var datafeedTrading = e.NewItems.OfType<IDatafeedOrders>();
            foreach(var datafeed in datafeedTrading)
            {
                var assemblyName = datafeed.GetType().Assembly.ToAssemblyName();
                SendStatistic(assemblyName, "DataFeedCreated");
            }
        }

        #endregion Event Handler
    }
}
