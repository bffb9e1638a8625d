using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an exception of trading manager
    /// </summary>
    [Serializable]
    public class TradingManagerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TradingManagerException"/> class.
        /// </summary>
        public TradingManagerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradingManagerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TradingManagerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradingManagerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public TradingManagerException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TradingManagerException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected TradingManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
