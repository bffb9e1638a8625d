#region Using declarations

using System;
using System.Runtime.Serialization;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   Instrument delete forbidden exception. </summary>
    [Serializable]
    public class InstrumentDeleteForbiddenException : Exception
    {
        /// <summary>   Initializes a new instance of the InstrumentDeleteForbiddenException class. </summary>
        public InstrumentDeleteForbiddenException()
        { }

        /// <summary>   Initializes a new instance of the InstrumentDeleteForbiddenException class. </summary>
        /// <param name="message">  The message. </param>
        public InstrumentDeleteForbiddenException(string message) 
            : base(message)
        { }

        /// <summary>   Initializes a new instance of the InstrumentDeleteForbiddenException class. </summary>
        /// <param name="message">  The message. </param>
        /// <param name="inner">    The inner. </param>
        public InstrumentDeleteForbiddenException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>   Initializes a new instance of the InstrumentDeleteForbiddenException class. </summary>
        /// <param name="info">     The information. </param>
        /// <param name="context">  The context. </param>
        protected InstrumentDeleteForbiddenException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}

#endregion // namespaces
