#region Using declarations

using System;
using System.Runtime.Serialization;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   No license exception. </summary>
    [Serializable]
    public class NoLicenseException : ApplicationException
    {
        /// <summary>   Initializes a new instance of the NoLicenseException class. </summary>
        public NoLicenseException()
        { }
        /// <summary>   Initializes a new instance of the NoLicenseException class. </summary>
        /// <param name="message">  The message. </param>
        public NoLicenseException(string message)
            : base(message)
        { }
        /// <summary>   Initializes a new instance of the NoLicenseException class. </summary>
        /// <param name="message">  The message. </param>
        /// <param name="inner">    The inner. </param>
        public NoLicenseException(string message, Exception inner)
            : base(message, inner)
        { }
        /// <summary>   Initializes a new instance of the NoLicenseException class. </summary>
        /// <param name="info">     The information. </param>
        /// <param name="context">  The context. </param>
        protected NoLicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
#endregion // namespaces
