#region Using declarations

using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{

    /// <summary>   A close application exception. </summary>
    [Serializable]
    public class CloseApplicationException : ApplicationException
    {
        #region constructors

        /// <summary>   default ctor. </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseApplicationException()
        { }

        /// <summary>   Initializes a new instance of the ValbeZa.Plugins.CloseApplicationException class. </summary>
        /// <param name="message">  The message. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseApplicationException(string message) 
            : base(message)
        { }

        /// <summary>   Initializes a new instance of the ValbeZa.Plugins.CloseApplicationException class. </summary>
        /// <param name="message">  The message. </param>
        /// <param name="inner">    The inner. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseApplicationException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>   Initializes a new instance of the ValbeZa.Plugins.CloseApplicationException class. </summary>
        /// <param name="info">     The information. </param>
        /// <param name="context">  The context. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CloseApplicationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        #endregion //constructors
    }

}

#endregion // namespaces
