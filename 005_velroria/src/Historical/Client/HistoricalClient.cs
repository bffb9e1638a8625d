/*
 * Defines the exception used for historical-server errors and the arguments sent with a request
 * status change. The arguments carry the previous and the new RequestStatus, which are read-only,
 * and a Cancel flag that a handler can set to stop the change.
 */
using System;
using velroria.Net;
using velroria.Parser;

namespace velroria.Historical.Client
{
    public class HistoricalServerException : Exception
    {
        public HistoricalServerException(string message)
            : base(message) { }
    }

    /// <summary>
    /// Status change event arguments.
    /// </summary>
    public class StatusChangeEventArgs : EventArgs
    {
        protected RequestStatus _previousState;
        protected RequestStatus _currentState;
        protected bool _cancel;

        /// <summary>
        /// Cancel starts out false, so a status change goes ahead unless some handler sets it; the
        /// two states stay fixed for the life of the object.
        /// </summary>
        public StatusChangeEventArgs(RequestStatus previous, RequestStatus current)
        {
            _cancel = false;
            _previousState = previous;
            _currentState = current;
        }

        /// <summary>
        /// Gets the client Status previous to the Status change event that generated these arguments.
        /// </summary>
        /// <value></value>
        public RequestStatus PreviousState
        {
            get { return _previousState; }
        }

        /// <summary>
        /// Gets the client Status current to the Status change event that generated these arguments.
        /// </summary>
        /// <value></value>
        public RequestStatus CurrentState
        {
            get { return _currentState; }
        }

        /// <summary>
        /// When Cancel is true, a Request Status change will not occur. Instead the request to change
        /// to status is ignored. Set this to cancel the current status change.
        /// </summary>
        /// <value></value>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }
}
