/*
 * Declares a sealed monitor that callers set up through the Init method from IInitable and release
 * through Dispose. Its state is a client manager, a list of trade items and a nullable connection
 * flag. Its members group handlers for datafeed changes, account changes and sync events with a
 * connect step and a datafeed support check.
 */
using Newtonsoft.Json.Linq;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.ZendaRia;
using ValbeZa.ZendaRia.ChoopChat;
using ValbeZa.ZendaRia.ZendaRiaClient;
using System;
using System.Threading.Tasks;

namespace DatafeedSync
{
    sealed class DatafeedMonitor : IInitable, IDisposable
    {
        readonly BoardHost.ClientManager clientManager;
        /// <summary>
        /// The list is created with each instance and the field is readonly, so it is never null.
        /// </summary>
        readonly System.Collections.Generic.List<TradeItems.TradeItem> tradeItems = new System.Collections.Generic.List<TradeItems.TradeItem>();
        /// <summary>
        /// Nullable, so it has three states: null until it is first assigned, then true or false.
        /// </summary>
        bool? isConnected;

        public DatafeedMonitor(BoardHost.ClientManager clientManager)
        {
        }

        public void Init()
        {
        }

        public void Dispose()
        {
        }

        void OnTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
        }

        Task HandleDatafeedChangedAsync(TradingDatafeedChangedEventArgs e)
        {
            return null;
        }

        void UpdateAccounts(IDatafeed datafeed, System.Collections.Generic.IEnumerable<IAccount> accounts)
        {
        }

        void OnAccountsChanged(object sender, System.EventArgs e)
        {
        }

        void ApplyDatafeedChange(TradingDatafeedChangedEventArgs e)
        {
        }

        void AddTradeItem(TradeItems.TradeItem item)
        {
        }

        void OnSync(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The datafeed parameter defaults to null, so ConnectAsync can be called with no argument.
        /// </summary>
        Task<bool> ConnectAsync(IDatafeed datafeed = null)
        {
            return null;
        }

        /// <summary>
        /// Static, so it depends only on the datafeed passed in and never reads instance state.
        /// </summary>
        static bool IsDatafeedSupported(IDatafeed datafeed)
        {
            return true;
        }
    }
}
