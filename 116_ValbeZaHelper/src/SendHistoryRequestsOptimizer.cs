/*
 * Merges history bar requests so that, for each combination of instrument type, external symbol,
 * data source and bars period ID, only one request is in flight at a time. Add files a request
 * under that key and raises SendRequest when nothing for the key is being sent. When the sent
 * request's bars arrive, ProcessRequestComplete feeds every queued request whose range the sent
 * one covers with the matching bars and a null end marker, drops those, notifies the core and
 * raises SendRequest for the next queued request. A handler must be attached to SendRequest before
 * Add, since it is raised without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// A helper class to optimize barsrequests, since it's possible that multiple requests
    /// are requested at the same time, when it's possible to merge them into one request
    /// this class takes care of the optimization.
    /// 
    /// To send history requests you use <see cref="SendHistoryRequestsOptimizer.Add"/> and a callback
    /// gets called when the history data is ready.
    /// </summary>
    public class SendHistoryRequestsOptimizer
    {
        /// <summary>
        /// Per-key queue: Requests holds waiting requests in arrival order and SentRequest marks
        /// the one in flight; GetRequestToSend sets it and ProcessRequestComplete clears it.
        /// </summary>
        private class RequestsForBarsPeriodType
        {
            #region Public methods
            /// <summary>
            /// Enqueues a request that will be sent
            /// </summary>
            /// <param name="requestInfo">The requst that should be sent</param>
            public void Enqueue(DatafeedHistoryRequestInfo requestInfo)
            {
                // the request stays queued while an earlier request is still being sent
                Requests.Add(requestInfo);
            }
            
            /// <summary>
            /// Called when the request could be completed
            /// </summary>
            /// <param name="requestInfo">The request that was completed</param>
            /// <param name="bars">The processed bars</param>
            /// <returns>Returns the requests that are complete</returns>
            public DatafeedHistoryRequestInfo[] ProcessRequestComplete(DatafeedHistoryRequestInfo requestInfo, IList<Bar> bars)
            {
                // if the sent request is complete, the other requests can be complete 
                // so let's process them

                SentRequest = null; // the sent request is complete, a new one can be sent

                // With nothing queued, only the sent request itself is reported complete, and no
                // callback is called here.
                if (Requests.Count == 0)
                    return new DatafeedHistoryRequestInfo[] { requestInfo };

                List<DatafeedHistoryRequestInfo> completeRequests = new List<DatafeedHistoryRequestInfo>();
                // The sent request always heads the returned array, so callers can clear its busy
                // state along with the merged ones.
                completeRequests.Add(requestInfo);

                // Each queued request is matched against the sent range in one of three ways,
                // assuming bars in time order. Example with a sent request from day 1 to day 10:
                // queued day 1 to day 5 takes the first branch, day 4 to day 10 the second, day 3
                // to day 6 the third, and day 0 to day 5 none, so it stays queued.
                foreach (var request in this.Requests)
                {
                    bool addsWholeRequest = true;

                    // Check if the start/end date from the sent request is within the request
                    // if yes then we can send the callback

                    if (request.Request.StartDate == requestInfo.Request.StartDate)
                    {
                        foreach (Bar bar in bars)
                        {
                            // add a bar until the end date is reached for our smaller request

                            request.Callback(request.Request.Instrument, request.Request.InstrumentId, request.Request.BarsPeriod, bar);

                            // The first bar at or past EndDate is still passed on before the loop
                            // stops.
                            if (bar.Time >= request.Request.EndDate)
                                break;
                        }

                        // send history complete directly after the bars are transmitted
                        request.Callback(request.Request.Instrument, request.Request.InstrumentId, request.Request.BarsPeriod, null);
                    }
                    else if (request.Request.EndDate == requestInfo.Request.EndDate)
                    {
                        // A request that gets no bar must not get the end marker; it stays queued
                        // and is sent on its own later.
                        bool transmitBarCalled = false;
                        foreach (Bar bar in bars)
                        {
                            // add a bar until the end date is reached for our smaller request

                            if (bar.Time >= request.Request.StartDate)
                            {
                                transmitBarCalled = true;
                                request.Callback(request.Request.Instrument, request.Request.InstrumentId, request.Request.BarsPeriod, bar);
                            }
                        }

                        if (transmitBarCalled)
                        {
                            // send history complete directly after the bars are transmitted
                            request.Callback(request.Request.Instrument, request.Request.InstrumentId, request.Request.BarsPeriod, null);
                        }
                        else
                        {
                            // no bar matches the INSTRUMENT model, let's to a new fresh request
                            addsWholeRequest = false;
                        }
                    }
                    else if (request.Request.StartDate > requestInfo.Request.StartDate && requestInfo.Request.EndDate > request.Request.EndDate)
                    {
                        // request is within our big request, let's transmit all bars that are
                        // larger than our start date, and stop as soon as our end time is reached

                        foreach (Bar bar in bars)
                        {
                            // Bars before the queued start are skipped; the first bar at or past
                            // the end is still sent, then the loop stops.
                            if (bar.Time >= request.Request.StartDate)
                                request.Callback(request.Request.Instrument, request.Request.InstrumentId, request.Request.BarsPeriod, bar);

                            if (bar.Time >= request.Request.EndDate)
                                break;
                        }

                        // send history complete directly after the bars are transmitted
                        request.Callback(request.Request.Instrument, request.Request.InstrumentId, request.Request.BarsPeriod, null);
                    }
                    else
                        addsWholeRequest = false;

                    // Only requests whose callbacks were served are removed below; the rest keep
                    // their place for GetRequestToSend.
                    if (addsWholeRequest)
                        completeRequests.Add(request);
                }

                // Contains compares by reference; the sent request was already dequeued, so only
                // matched queued requests are removed here.
                Requests.RemoveAll(completeRequests.Contains); // requests the sent one did not cover stay queued
                return completeRequests.ToArray();
            }

            /// <summary>
            /// Checks if a new request can be sent and dequeues it
            /// </summary>
            /// <returns>Returns the request that will be sent. Returns null if nothing can be sent.</returns>
            public DatafeedHistoryRequestInfo GetRequestToSend()
            {
                // don't send a new request if something else is still being sent
                if (SentRequest != null)
                    return null;

                if (Requests.Count == 0)
                    return null;

                // The oldest queued request for this key goes first.
                var request = Requests[0];
                Requests.RemoveAt(0);

                // Until ProcessRequestComplete clears this, further Add calls for the key only
                // queue.
                SentRequest = request; // store that a request is sent
                return request;
            }
            #endregion
            #region Instance members
            /// <summary>
            /// Gets the currently processed request
            /// </summary>
            public DatafeedHistoryRequestInfo SentRequest { get; private set; }

            /// <summary>
            /// Gets the list with all requests
            /// </summary>
            public List<DatafeedHistoryRequestInfo> Requests
            {
                get { return _Requests; }
            }

            /// <summary>
            /// The field is readonly, but the list itself is changed in place by Enqueue, RemoveAt
            /// and RemoveAll.
            /// </summary>
            readonly List<DatafeedHistoryRequestInfo> _Requests = new List<DatafeedHistoryRequestInfo>();
            #endregion
        }

        #region Instance members

        /// <summary>
        /// Event that gets triggered when a new request should processed
        /// </summary>
        public event Action<DatafeedHistoryRequestInfo> SendRequest;

        /// <summary>
        /// A readonly reference to the core of this alronia instance
        /// </summary>
        readonly ICore _Core;

        /// <summary>
        /// A dictionary with all combinations of instrument and period type
        /// </summary>
        readonly Dictionary<string, RequestsForBarsPeriodType> _Requests = new Dictionary<string, RequestsForBarsPeriodType>();

        #endregion

        #region Construction
        public SendHistoryRequestsOptimizer(ICore core)
        {
            // The core is used only to dispatch the history-loaded notification after each
            // completed request.
            _Core = core;
        }
        #endregion

        #region Helper
        private static string GetKey(DatafeedHistoryRequestInfo requestInfo)
        {
            // Requests that differ only in bars period ID get different keys, so their queues are
            // independent and both can be in flight at once.
            return string.Format("{0},{1},{2},{3}", requestInfo.Request.InstrumentType, requestInfo.Request.ExternalSymbol, requestInfo.Request.SymbolDataSource, requestInfo.Request.BarsPeriod.ID);
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Adds a new request, if required the request will be sent
        /// </summary>
        /// <param name="requestInfo">The information for the request</param>
        public void Add(DatafeedHistoryRequestInfo requestInfo)
        {
            string key = GetKey(requestInfo);
            // A queue is created on the first request for a key.
            if (!_Requests.ContainsKey(key))
                _Requests.Add(key, new RequestsForBarsPeriodType());

            _Requests[key].Enqueue(requestInfo);

            // maybe request can be sent directly
            DatafeedHistoryRequestInfo requestToSend = _Requests[key].GetRequestToSend();
            // requestToSend is null while another request for the key is in flight; it may also be
            // an older queued request rather than the one just added.
            if (requestToSend != null)
                SendRequest(requestToSend);
        }

        /// <summary>
        /// Removes a previous send request
        /// </summary>
        /// <param name="requestInfo">The info that was used to send the request</param>
        public void Remove(DatafeedHistoryRequestInfo requestInfo)
        {
            string key = GetKey(requestInfo);
            if (!_Requests.ContainsKey(key))
                return ;

            // Drops the whole queue for the key, with every waiting request and the in-flight
            // marker; the next Add for that key starts a fresh queue and sends at once.
            _Requests.Remove(key);
        }

        /// <summary>
        /// Should be called when a request was processed and the corresponding bars were transmitted.
        /// Internally notifies all callbacks of 
        /// </summary>
        /// <param name="requestInfo">The request that was processed</param>
        /// <param name="bars">The bars that were transmitted</param>
        /// <returns>Returns an array with all requests that are complete</returns>
        public DatafeedHistoryRequestInfo[] ProcessRequestComplete(DatafeedHistoryRequestInfo requestInfo, IList<Bar> bars)
        {
            string key = GetKey(requestInfo);
            // An entry must exist for the key; after Remove for the same key the indexer throws
            // KeyNotFoundException.
            var completeRequests = _Requests[key].ProcessRequestComplete(requestInfo, bars);

            // notify other components that the data should be reloaded
            _Core.DispatchInvokeHistoryLoaded(true);

            // maybe the next request can be sent directly
            DatafeedHistoryRequestInfo nextRequestToSend = _Requests[key].GetRequestToSend();
            // Sending the next request only after the previous one completes keeps at most one
            // request per key in flight.
            if (nextRequestToSend != null)
                SendRequest(nextRequestToSend);

            // return the requests so the other components can disable the busy indicator
            return completeRequests;
        }


        #endregion
    }
}
