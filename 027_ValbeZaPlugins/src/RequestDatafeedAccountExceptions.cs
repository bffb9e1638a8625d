/*
 * Two serializable exceptions cover datafeed account requests: a general base and an
 * already-registered subtype. A catch block can handle the subtype before falling back to the
 * base. Each type has the four usual constructors, and they all pass straight to the base.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class RequestDatafeedAccountAlreadyRegisteredException : RequestDatafeedAccountException
    {
        public RequestDatafeedAccountAlreadyRegisteredException()
        {
        }

        public RequestDatafeedAccountAlreadyRegisteredException(string message)
            : base(message)
        {
        }

        public RequestDatafeedAccountAlreadyRegisteredException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// This constructor rebuilds the exception during deserialization. It is protected so that
        /// derived types can chain to it.
        /// </summary>
        protected RequestDatafeedAccountAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class RequestDatafeedAccountException : Exception
    {
        public RequestDatafeedAccountException()
        {
        }

        public RequestDatafeedAccountException(string message)
            : base(message)
        {
        }

        public RequestDatafeedAccountException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected RequestDatafeedAccountException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
