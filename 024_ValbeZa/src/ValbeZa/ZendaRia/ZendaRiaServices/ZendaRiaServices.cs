/*
 * Defines service exceptions: a base type that may carry the PagedResponse behind a failure, and
 * sealed subtypes for authentication, access-denied and not-connected cases. Only the base's
 * internal constructors store a response. Each subtype calls base constructors that skip it, so a
 * subtype always holds a null response.
 */
using System;
using ValbeZa.Plugins.ZendaRia.Exceptions;
using Responses;

namespace ValbeZa.ZendaRia.ZendaRiaServices
{
    /// <summary>
    /// <para>Serves as the base type for all types of ZendaRia API service-related exceptions.</para>
    /// <para>This exception type provides access to the service response.</para>
    /// </summary>
    [Serializable]
    public class ZendaRiaServiceException : ZendaRiaException
    {
        #region Fields

        /// <summary>
        /// Stays null for every public constructor; only the three internal constructors set it.
        /// </summary>
        private readonly PagedResponse _response;

        #endregion

        #region Ctors

        public ZendaRiaServiceException() { }
        /// <summary>
        /// The overloads that carry a response are internal, so code outside this assembly can
        /// raise the exception but never attach a response.
        /// </summary>
        internal ZendaRiaServiceException(PagedResponse response) { this._response = response; }
        public ZendaRiaServiceException(string message) : base(message) { }
        internal ZendaRiaServiceException(string message, PagedResponse response) : base(message) { this._response = response; }
        public ZendaRiaServiceException(string message, Exception inner) : base(message, inner) { }
        internal ZendaRiaServiceException(
            string message,
            PagedResponse response,
            Exception inner
        ) : base(message, inner) { this._response = response; }

        #endregion

        /// <summary>
        /// Returns null when the exception was built without a response, so callers must check
        /// before use.
        /// </summary>
        internal PagedResponse GetResponse() => this._response;
    }

    /// <summary>
    /// ZendaRiaManager.GetTraderChallengeAccounts catches this type, prints a sign-in message and
    /// returns the cached or empty account list.
    /// </summary>
    [Serializable]
    public sealed class ZendaRiaAuthServiceException : ZendaRiaServiceException
    {
        #region Ctors

        public ZendaRiaAuthServiceException() { }
        public ZendaRiaAuthServiceException(string message) : base(message) { }
        public ZendaRiaAuthServiceException(string message, Exception inner) : base(message, inner) { }

        #endregion
    }
    
    [Serializable]
    public sealed class ZendaRiaAccessDeniedException : ZendaRiaServiceException
    {
        #region Ctors

        public ZendaRiaAccessDeniedException() { }
        public ZendaRiaAccessDeniedException(string message) : base(message) { }
        public ZendaRiaAccessDeniedException(string message, Exception inner) : base(message, inner) { }

        #endregion
    }

    [Serializable]
    public sealed class ZendaRiaNotConnectedException : ZendaRiaServiceException
    {
        #region Ctors

        public ZendaRiaNotConnectedException() { }
        public ZendaRiaNotConnectedException(string message) : base(message) { }
        public ZendaRiaNotConnectedException(string message, Exception inner) : base(message, inner) { }

        #endregion
    }
}
