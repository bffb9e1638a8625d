namespace ValbeZa.HttpBasedDatafeed
{
    #region Using Directives

    using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Runtime.CompilerServices;
	using System.Security.Cryptography.X509Certificates;
    using ValbeZa.Helper;
    using ValbeZa.Plugins.Dispatchers;

    using ValbeZa.Plugins;
	using ValbeZa.Plugins.Exceptions;
    using ValbeZa.Plugins.Tasks;

    #endregion

    public abstract class HttpDatafeedBase : DatafeedBase, IDatafeedLevel1, IDatafeedHistory
    {
         /// <summary>
         /// Get-only auto-property, so it can only be set from a constructor.
         /// </summary>
         public override string Name { get; }

        public string Id { get; set; }

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        public override event EventHandler<EventArgs> ConnectionStatusChanged;

        public override event EventHandler<EventArgs> ReconnectRequested;

        public override void Initialize(DatafeedConnectParameters connectParams)
        {
        }

        private IHttpRequestDispatcher CreateDispatcher()
        {
            return null;

        }

        public override void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection)
        {
        }

        public override void Disconnect(bool isManualDisconnect)
        {

        }

        public event EventHandler<Level1QuoteEventArgs> NewQuote;
        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        public void Subscribe(IEnumerable<Instrument> instruments)
        {
           
        }

        public void Subscribe(Instrument instrument)
        {
           
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
                        return default(SubscribeType);
        }


        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            
        }

        public void StopAsyncGet(int requestId)
        {
            
        }

        /// <summary>
        /// Not virtual, so every derived feed reports no history limit.
        /// </summary>
        public bool HasHistoryLimit => false;

        public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.Timestamp;

        private class PendingHistoryRequest
        {
            public PendingHistoryRequest(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
            {
                
            }
        }

        private void CustomHandleHistoryRequestException(object state)
        {
           
        }

        /// <summary>
        /// Synchronized takes a lock on this instance for the whole call, so dispatched history
        /// callbacks run one at a time, and any other lock on this instance waits for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void HandleHistoryRequestDispatched(HttpRequestDispatcher.CallbackArgs requestArgs)
        {
           
        }


        protected DayOHLCV GetLastDayOHLCV(IInstrument instrument)
        {
            return null;
        }


        private void HandleLevel1Quote(L1Data message)
        {
            
        }
        private void HandleCoreException(Exception exception)
        {
           
        }
        /// <summary>
        /// Returns true for every exception passed in, including null.
        /// </summary>
        private static bool PerformCoreRequestDispatched(Exception coreRequestDispatchedException)
        {
           

            return true;
        }
        private async void RequestHistory(PendingHistoryRequest tag)
        {
           
        }
        private async void RequestHistoryByHistoryRequestTag(HttpRequestDispatcher.CallbackArgs requestArgs)
        {
           
        }

        protected virtual void HandleHistoryRequestException(DatafeedHistoryRequest r, Exception e)
        {
        }

        protected virtual void HandleLevel1RequestException(Exception ex, object tag)
        {
        }

        protected void LogHistoryRequestException(DatafeedHistoryRequest r, string message)
        {
          
        }

        /// <summary>
        /// Read from Calc.CurrentCore on every access rather than cached, so a change of current
        /// core is seen at once.
        /// </summary>
        protected ICore Core => Calc.CurrentCore;


        /// <summary>
        /// Parsing rules and the result for bad input come from Calc.
        /// </summary>
        protected static double ParseDoubleSafety(string str)
        {
            return Calc.ParseDoubleSafety(str);
        }

        protected static int ParseInt32Safety(string str)
        {
            return Calc.ParseInt32Safety(str);
        }

        protected static long ParseInt64Safety(string str)
        {
            return Calc.ParseInt64Safety(str);
        }

        protected void AddLastDailyBarIfNeed(IInstrument instrument, IList<Bar> bars)
        {
           
        }

        /// <summary>
        /// Every request id counts as valid here.
        /// </summary>
        protected bool IsHistoryRequestValid(int requestId)
        {
            return true;
        }

        /// <summary>
        /// Null by default, meaning no extra headers are sent with history requests.
        /// </summary>
        protected virtual NameValueCollection GetHistoryRequestHeaders()
        {
            return null;
        }

        /// <summary>
        /// Zero by default, meaning no delay; derived feeds override it to add one.
        /// </summary>
        protected virtual TimeSpan RequestDelay => TimeSpan.Zero;

        protected virtual bool SupportsLevel1Requests => true;

        /// <summary>
        /// Always 0 and not virtual, so derived feeds cannot change it.
        /// </summary>
        protected int L1RequestInterval => 0;
    }
}
