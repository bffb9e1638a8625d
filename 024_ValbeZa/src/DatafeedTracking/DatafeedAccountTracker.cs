using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using TraderManagement;
using Pjx6jPXNNG1I4mVbNE;
namespace DatafeedTracking
{
    /// <summary>
    /// Tracks changes of the trading datafeeds and their accounts.
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    internal sealed partial class DatafeedAccountTracker : IInitable, IDisposable
    {
        #region Declarations

        /// <summary>
        /// Set once in the constructor; the reference is never replaced after that.
        /// </summary>
        private readonly TraderManager _connectionManager;

        private readonly List<TradeDocument> _temporarilyBlockedTrades;

        /// <summary>
        /// Null means the presence of datafeeds has not been determined yet.
        /// </summary>
        private bool? _hasDatafeeds;

        #endregion Declarations


        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="DatafeedAccountTracker" /> class.
        /// </summary>
        /// <param name="manager">The trader manager.</param>
        public DatafeedAccountTracker(TraderManager manager) => _connectionManager = manager;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Init()
        {
           
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
           
        }

        #endregion Initialization



        #region Trades

        /// <summary>
        /// Async void event handler: an exception from the awaited call escapes to the
        /// synchronization context, not to the event raiser.
        /// </summary>
        private async void OnDatafeedChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
            await OnDatafeedChangedAsync(e);
        }


        private void UpdateAccounts(IDatafeed datafeed, IEnumerable<IAccount> accounts)
        {
        }

        private void OnAccountsChanged(object sender, EventArgs e)
        {
        }


        private void ProcessDatafeedChange(TradingDatafeedChangedEventArgs e)
        {
        }

        private void HandleDocument(TradeDocument document)
        {
        }

        /// <summary>
        /// Async void handler, so the caller cannot await completion and refreshes may overlap.
        /// </summary>
        private async void RefreshDocuments(object sender, EventArgs e)
        {
            await CheckDatafeedAsync();
        }

        private static bool IsSupported(IDatafeed datafeed)
        {
            // Every datafeed is accepted, whatever its type.
            return true;
        }
        #endregion Trades

    }
}
