/*
 * Defines two serializable exceptions for datafeed failures. Each can carry the object the failure
 * concerns: a history request for one, an instrument for the other. Both derive from
 * ApplicationException and only store what their constructors receive, so the carried value stays
 * null when a constructor without it is used.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class DatafeedHistoryException : ApplicationException
    {
        /// <summary>
        /// Set only by the constructors that take a request and null otherwise, so readers of
        /// Request must allow for null.
        /// </summary>
        private readonly DatafeedHistoryRequest _request;

        public DatafeedHistoryRequest Request
        {
            get { return _request; }
        }

        public DatafeedHistoryException(DatafeedHistoryRequest request, string message)
            : base(message)
        {
            _request = request;
        }

        /// <summary>
        /// No message is passed to the base, so Message holds the framework's default text.
        /// </summary>
        public DatafeedHistoryException(DatafeedHistoryRequest request)
        {
            _request = request;
        }

        public DatafeedHistoryException(string message)
            : base(message)
        {
        }

        public DatafeedHistoryException()
        {
        }
    }

    [Serializable]
    public class MissingDatafeedConnectionException : ApplicationException
    {
        private readonly IInstrument _instrument;

        public MissingDatafeedConnectionException()
        {
        }

        public MissingDatafeedConnectionException(IInstrument instrument)
        {
            _instrument = instrument;
        }

        public MissingDatafeedConnectionException(string message)
            : base(message)
        {
        }

        public MissingDatafeedConnectionException(IInstrument instrument, string message)
            : base(message)
        {
            _instrument = instrument;
        }

        public MissingDatafeedConnectionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public MissingDatafeedConnectionException(IInstrument instrument, string message, Exception inner)
            : base(message, inner)
        {
            _instrument = instrument;
        }

        /// <summary>
        /// Restores only the base exception state from serialized data; nothing here reads an
        /// instrument back.
        /// </summary>
        protected MissingDatafeedConnectionException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }

        /// Instrument
        public IInstrument Instrument
        {
            get { return _instrument; }
        }
    }
}
