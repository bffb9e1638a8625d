using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins.ZendaRia.Exceptions
{
    /// <summary>
    /// Base ZendaRia exception
    /// </summary>
    [Serializable]
    public class ZendaRiaException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaException()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ZendaRiaException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
