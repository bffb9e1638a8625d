#region Using declarations

using System;
using System.Runtime.Serialization;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   No package license exception. </summary>
    [Serializable]
    public class NoPackageLicenseException : NoLicenseException
    {
        /// <summary>   Der zurückzugebende Name. </summary>
        private readonly string packageName;

        /// <summary>   Initializes a new instance of the NoPackageLicenseException class. </summary>
        /// <param name="packageName">  Name of the package. </param>
        public NoPackageLicenseException(string packageName)
        { }

        /// <summary>   Initializes a new instance of the NoPackageLicenseException class. </summary>
        /// <param name="packageName">  Name of the package. </param>
        /// <param name="message">      The message. </param>
        public NoPackageLicenseException(string packageName, string message)
            : base(message)
        { }
        /// <summary>   Initializes a new instance of the NoPackageLicenseException class. </summary>
        /// <param name="packageName">  Name of the package. </param>
        /// <param name="message">      The message. </param>
        /// <param name="inner">        The inner. </param>
        public NoPackageLicenseException(string packageName, string message, Exception inner)
            : base(message, inner)
        { }
        /// <summary>   Initializes a new instance of the NoPackageLicenseException class. </summary>
        /// <param name="info">     The information. </param>
        /// <param name="context">  The context. </param>
        protected NoPackageLicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <summary>   Gets the name of the package. </summary>
        /// <value> The name of the package. </value>
        public string PackageName
        {
            // Returns the readonly packageName field; none of the constructors assign it, so it
            // holds null. The first constructor also passes no message to the base, so Message is
            // the framework's default text.
            get { return packageName; }
        }
    }
}
#endregion // namespaces
