/*
 * Runs the option chain channel on top of DatafeedBase. The base connect and receive loops pass
 * newline-delimited text to LogMessage, which drops heartbeat chunks and raises LookupDataReceived
 * for any chunk that holds a call expiration or strike line. RequestOptionChainAsync records a
 * pending request for each instrument, keyed by its hash code, and ties the request's lifetime to
 * a TaskCompletionSource and the caller's cancellation token. StartSubscriptions and
 * StopSubscriptions toggle the shared stop signal that the base receive loop checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.IQ;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using Datafeeds;
using DatafeedBase = Datafeeds.DatafeedBase;

namespace OptionChainFeed
{
    internal partial class OptionChainDatafeed : DatafeedBase
    {
	    /// <summary>
	    /// Frames messages on newline for the base receive loop, and LogMessage uses the same array
	    /// to split a chunk into lines.
	    /// </summary>
	    private static readonly char[] delimiters = { '\n' };
	    private readonly List< string > pendingInstruments;
        private Dictionary< int,
                GetOptionChainParamsContext > pendingRequests;
        private Func< IInstrument, string > symbolSelector;
        private Func< string, InstrumentType, OptionUnderlying > underlyingResolver;
        private EventHandler< LookupDataEventArgs > lookupDataReceived;

        public Func< IInstrument, string > GetSymbolSelector() => symbolSelector;

        public void SetSymbolSelector( Func< IInstrument, string > selector ) => symbolSelector = selector;

        public Func< string, InstrumentType, OptionUnderlying > GetUnderlyingResolver() =>
                underlyingResolver;

        public void SetUnderlyingResolver(
	            Func< string, InstrumentType, OptionUnderlying > resolver ) => underlyingResolver = resolver;

        public void AddLookupDataReceived( EventHandler< LookupDataEventArgs > handler ) =>
	            lookupDataReceived += handler;

        public void RemoveLookupDataReceived( EventHandler< LookupDataEventArgs > handler ) =>
	            lookupDataReceived -= handler;

        protected override char[] GetMessageDelimiters() => delimiters;

        /// <summary>
        /// Appears in the base class's log and error prefixes for this channel.
        /// </summary>
        protected override string Name => "IQ_CommandDispatcher";

        /// <summary>
        /// Left empty, so a successful connect in Start raises no status change for this feed.
        /// </summary>
        protected override void OnStatusChanged(
                object sender,
                EventArgs e )
        {
        }

        /// <summary>
        /// Resetting the signal lets the receive loop continue, and later connect attempts are not
        /// stopped at once.
        /// </summary>
        public void StartSubscriptions() => this.stopSignal.Reset();

        /// <summary>
        /// Once set, the receive loop ends after its current receive, and a closed socket is then
        /// not reported as ConnectionLost.
        /// </summary>
        public void StopSubscriptions() => this.stopSignal.Set();

        public Task< GetOptionChainParamsResult > RequestOptionChainAsync(
                IInstrument instrument,
                CancellationToken cancellationToken )
        {
            GetOptionChainParamsContext optionChainParamsContext =
                    new GetOptionChainParamsContext( instrument );
            // Requests with equal hash codes share this key; the latest request replaces the
            // earlier entry.
            int requestKey = instrument.GetHashCode();
            // The lambda captures the variable itself, so Dispose in the cleanup acts on the
            // registration assigned further down.
            CancellationTokenRegistration cancellationTokenRegistration = new CancellationTokenRegistration();
            // The cleanup continuation is attached before registering so it always removes its own
            // entries and disposes the token registration, whether the task completes, faults or
            // is cancelled.
            optionChainParamsContext.CompletionSource.Task.ContinueWith( t =>
            {
                cancellationTokenRegistration.Dispose();
                lock ( this.pendingInstruments )
                    this.pendingInstruments.Remove( instrument.Title );
                // The KeyValuePair Remove drops the entry only when both key and value match. The
                // cleanup of an older request therefore never removes a newer request stored under
                // the same key.
                lock ( this.pendingRequests )
                    ( (ICollection< KeyValuePair< int, GetOptionChainParamsContext > >) this.pendingRequests ).Remove(
                            new KeyValuePair< int, GetOptionChainParamsContext >( requestKey, optionChainParamsContext ) );
            } );
            lock ( this.pendingInstruments )
                this.pendingInstruments.Add( instrument.Title );
            lock ( this.pendingRequests )
                this.pendingRequests[ requestKey ] = optionChainParamsContext;
            // Cancelling the token makes the task cancelled, and that runs the cleanup
            // continuation.
            cancellationTokenRegistration =
                    cancellationToken.Register( () => optionChainParamsContext.CompletionSource.TrySetCanceled() );
            // GetResult passes the result through, or rethrows the failure of the request, so the
            // returned task never succeeds for a failed or cancelled request.
            return optionChainParamsContext.CompletionSource.Task
                    .ContinueWith( t => t.GetAwaiter().GetResult() );
        }

        protected override void LogMessage(
                string json )
        {
            try
            {
                // The anchor \A tests only the start of the whole chunk, so a chunk that begins
                // with a heartbeat is dropped even if other lines follow it.
                if ( Regex.IsMatch( json, @"\AHEARTBEAT_(\w*)\b" ) )
                    return;
                string[] lines = json.Split( delimiters, StringSplitOptions.RemoveEmptyEntries );
                // If any line starts with one of the two prefixes followed by digits, every line
                // of the chunk is passed on, including the others.
                if ( !lines.Any( x => Regex.IsMatch( x, @"^CallOptionExpirations_\d+" ) ||
                                      Regex.IsMatch( x, @"^CallOptionStrikes_\d+" ) ) )
                    return;
                // The delegate is copied first, so a handler removed between the null check and
                // the call cannot cause a null invocation.
                EventHandler< LookupDataEventArgs > handler = this.lookupDataReceived;
                if ( handler != null )
                    handler( this, new LookupDataEventArgs( lines ) );
            }
            catch ( Exception ex )
            {
                // A parse or handler failure is reported here and never reaches the base receive
                // loop.
                IQMarketUtilities.ErrorHandler( ex, Logger.Super );
            }
        }
    }
}
