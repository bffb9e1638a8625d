#region Using declarations

using System;
using System.Runtime.Serialization;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   Liecense-Exception Basisklasse. </summary>
    [Serializable]
    public class LicenseException : ApplicationException
    {
        /// <summary>   Kurzkey der missglueckte Lizenz. </summary>
        private readonly string activationKey;

        /// <summary>   Gets the key identifying the activation. </summary>
        /// <value> The activation key. </value>
        public string ActivationKey
        {
            // The one-argument constructor chains with a null message, which makes the base class
            // supply its default message. Deserialized instances read null here, since the
            // serialization constructor restores only base state.
            get { return activationKey; }
        }

        /// <summary>   Initializes a new instance of the LicenseException class. </summary>
        /// <param name="activationKey">    The new component instance's license activationKey. </param>
        public LicenseException(string activationKey)
            : this(activationKey, null)
        {
        }

        /// <summary>   Default Konstruktor. </summary>
        /// <param name="activationKey">    Komplettschluessel der Lizenz. </param>
        /// <param name="message">          Verstaendliche Fehlermeldung. </param>
        public LicenseException(string activationKey, string message) 
            : base(message)
        {
            this.activationKey = activationKey;
        }

        /// <summary>   Default Konstruktor. </summary>
        /// <param name="activationKey">    Komplettschluessel der Lizenz. </param>
        /// <param name="message">          Verstaendliche Fehlermeldung. </param>
        /// <param name="inner">            The inner. </param>
        public LicenseException(string activationKey, string message, Exception inner)
            : base(message, inner)
        {
            this.activationKey = activationKey;
        }

        /// <summary>   Initializes a new instance of the LicenseException class from a serialized data. </summary>
        /// <param name="info">                 The information to deserialize the exception object with. </param>
        /// <param name="context">              The contextual information about the source or destination. </param>
        protected LicenseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
#endregion // namespaces
