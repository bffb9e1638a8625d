/*
 * Runs one connection attempt by blocking the caller until the cancellation token fires, then
 * hands back a task completion that ends in the Canceled state. The constructor stores the
 * credentials and the token and creates a fresh completion source and an unsignalled event. Symbol
 * and option contract arrays are pushed in through the internal Handle methods and read back
 * through the getters.
 */
using System.Threading.Tasks;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using System.Windows.Forms;
using System.Drawing.Design;
using static System.Windows.Forms.ListViewItem;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Net.Sockets;
using OptionContracts;
using ValbeZa.Rithmic.RAPIPlus;

namespace RithmicConnection
{
    internal class RithmicConnector

    {

        /// <summary>
        /// Created once per connector, so after cancellation every later ConnectAsync call returns
        /// the same cancelled task.
        /// </summary>
        private readonly System.Threading.Tasks.TaskCompletionSource<RithmicConnector> _connectionCompletion;



        private readonly System.Threading.CancellationToken _cancellationToken;

        /// <summary>
        /// An AutoResetEvent resets after releasing one waiter; a Set that comes before WaitOne
        /// stays pending, so that wait still returns.
        /// </summary>
        private System.Threading.AutoResetEvent _connectedEvent;

        private readonly bool _isEnabled, _isLoggedIn, _isPending, _acceptWarnings;

        private readonly string _connectionPoint;

        private readonly string _userName;

        private readonly string _password;

        private string[] _symbols;

        private string[] _tradeRoutes;

        private string[] _accounts;

        private OptionContracts.OptionContract[] _optionContracts;



        public bool IsMarketDataConnected()
        {
            return true;
        }



        public bool IsTradingConnected()
        {
            return true;
        }



        public bool IsHistoryConnected()
        {
            return true;
        }



        public bool IsPlantConnected()
        {
            return true;
        }



        public string GetUserId()
        {
            return _userName;
        }



        public string GetFcmId()
        {
            return null;
        }



        public string GetSystemName()
        {
            return null;
        }



        /// <summary>
        /// Returns the very array stored by HandleSymbols, so callers get null until the handler
        /// runs and share that array afterwards.
        /// </summary>
        public string[] GetSymbols()
        {
            return _symbols;
        }



        private void SetSymbols(string[] value)
        {
        }



        public string[] GetTradeRoutes()
        {
            return _tradeRoutes;
        }



        private void SetTradeRoutes(string[] value)
        {
        }



        public string[] GetAccounts()
        {
            return _accounts;
        }



        private void SetAccounts(string[] value)
        {
        }



        public OptionContracts.OptionContract[] GetOptionContracts()
        {

            return _optionContracts;
        }



        private void SetOptionContracts(OptionContracts.OptionContract[] value)
        {
        }



        public RithmicConnector(ValbeZa.Rithmic.RAPIPlus.RithmicDatafeed datafeed, string connectionPoint, string userName, string password, bool isEnabled,
            System.Threading.CancellationToken cancellationToken)
        {
            _connectionCompletion = new System.Threading.Tasks.TaskCompletionSource<RithmicConnector>();
            _connectionPoint = connectionPoint;
            _userName = userName;
            _password = password;
            _isEnabled = isEnabled;
            _isLoggedIn = false;
            _isPending = true;
            _acceptWarnings = true;
            _cancellationToken = cancellationToken;
            _connectedEvent = new System.Threading.AutoResetEvent(false);
        }



        internal void HandleSymbols(string[] symbols)
        {

            _symbols = symbols;
        }



        internal void HandleOptionContracts(OptionContracts.OptionContract[] optionContracts)
        {

            _optionContracts = optionContracts;
        }



        private void CancelPending()
        {



            // TrySetCanceled returns false instead of throwing when the task is already complete,
            // so reaching this twice does not throw.
            this._connectionCompletion.TrySetCanceled();
        }



        /// <summary>
        /// _acceptWarnings is fixed to true in the constructor, so this is true for code 3 or 21
        /// and false otherwise, e.g. CheckResult(21) is true and CheckResult(0) is false.
        /// </summary>
        public bool CheckResult(int code)
        {
            return (code == 3 || code == 21) && this._acceptWarnings;
        }



        public Task<RithmicConnector> ConnectAsync()
        {
            // A token cancelled before the call skips registration and waiting, returning a task
            // already in the Canceled state.
            if (this._cancellationToken.IsCancellationRequested)
            {
                this.CancelPending();
            }
            else
            {
                // If the token is cancelled during Register, the callback runs synchronously and
                // sets the event before WaitOne, so the wait returns at once; passing false keeps
                // the callback off the caller's synchronization context, which is the thread
                // blocked here.
                using (this._cancellationToken.Register(delegate (object _)
                {
                    this.CancelPending();
                    this._connectedEvent.Set();
                }, null, false))
                {
                    // Blocks the calling thread until the event is signalled. Cancelling the token
                    // completes the task and releases this wait.
                    this._connectedEvent.WaitOne();
                }
            }
            return this._connectionCompletion.Task;
        }
    }
}
