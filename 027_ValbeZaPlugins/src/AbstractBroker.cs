/*
 * Declares two serializable connection-failure exceptions that broker and datafeed code can throw:
 * one for a general system failure and one for a connection that is not established. Both derive
 * from ConnectionFailureException and pass their message and inner exception on to it.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.Serialization;


namespace ValbeZa.Plugins
{
    #region ConnectionException

    [Serializable]
    public class ConnectionSystemFailureException : ConnectionFailureException
    {
        public ConnectionSystemFailureException() { }
        public ConnectionSystemFailureException(string message) : base(message) { }
        public ConnectionSystemFailureException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Serialization constructor that [Serializable] deserialization calls; it hands the stored
        /// state to the base type.
        /// </summary>
        protected ConnectionSystemFailureException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class ConnectionIsNotEstablishedException : ConnectionFailureException
    {
        public ConnectionIsNotEstablishedException() { }
        public ConnectionIsNotEstablishedException(IDatafeed datafeed) { }
        /// <summary>
        /// Builds the message from the datafeed's ToString; a null datafeed leaves just the fixed
        /// prefix, since string concatenation treats null as empty.
        /// </summary>
        public ConnectionIsNotEstablishedException(IDatafeed datafeed, Exception innerException) : base("Connection is not established: " + datafeed, innerException) { }
        public ConnectionIsNotEstablishedException(string message) : base(message) { }
        public ConnectionIsNotEstablishedException(string message, Exception innerException) : base(message, innerException) { }
        protected ConnectionIsNotEstablishedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    #endregion
}
