/*
 * Initializer that implements IInitable and IDisposable around a context object received in its
 * constructor. Its state is a list of AccountItem entries and a nullable connection flag. It has
 * async void methods shaped as event handlers for datafeed, account and connection changes. Beside
 * them sit awaitable Task methods for handling a datafeed change and for connecting a datafeed,
 * plus a static check on whether a datafeed is supported.
 */
using System;
using System.Collections.Generic;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Threading.Tasks;
using ZendaRiaManagers;
using uMaSpuEpR1EX6q71OKrY;

namespace DatafeedInitialization
{
    internal sealed class DatafeedInitializer : IInitable, IDisposable
    {
        private readonly pb8OiOwRvginSiOrve context;
        private readonly List<AccountItem> accountItems;
        /// <summary>
        /// Nullable, so null is a third value apart from true and false.
        /// </summary>
        private bool? isConnected;

        public DatafeedInitializer(pb8OiOwRvginSiOrve context)
        {
        }

        public void Init()
        {
           
        }

        public void Dispose()
        {
           
        }

        private async void OnTradingDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
           
        }

        private async Task HandleDatafeedChangedAsync(TradingDatafeedChangedEventArgs e)
        {
        }

        private void UpdateAccounts(IDatafeed datafeed, IEnumerable<IAccount> accounts)
        {
        }

        private void OnAccountsChanged(object sender, EventArgs e)
        {

        }

        private void ApplyDatafeedChange(TradingDatafeedChangedEventArgs e)
        {

        }

        private void ProcessItem(AccountItem item)
        {
        }

        private async void OnConnectionChanged(object sender, EventArgs e)
        {

        }
        
        private async Task<bool> ConnectDatafeedAsync(IDatafeed datafeed = null)
        {
            return false;
        }

        private static bool IsDatafeedSupported(IDatafeed datafeed)
        {
            return true;
        }
    }
}
