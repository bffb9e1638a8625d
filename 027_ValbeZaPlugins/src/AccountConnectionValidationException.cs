/*
 * Exception for a failed account connection validation, derived from ApplicationException, with
 * the usual message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class AccountConnectionValidationException : ApplicationException
    {
        #region Constructors
        public AccountConnectionValidationException() { }
        public AccountConnectionValidationException(string message) : base(message) { }
        public AccountConnectionValidationException(string message, Exception inner) : base(message, inner) { }
        #endregion
        #region Serializable members
        /// <summary>
        /// Rebuilds the exception from SerializationInfo on deserialization, and the base
        /// constructor restores the message and inner exception.
        /// </summary>
        protected AccountConnectionValidationException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
        #endregion
    }
}
