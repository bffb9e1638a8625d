/*
 * A sealed, serializable subtype of RestException that adds no members; its three constructors
 * forward nothing, a message, or a message plus an inner exception to the base constructors, so
 * callers can catch it separately from other RestException errors.
 */
#region Using directives

using System;
using System.Runtime.CompilerServices;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.RestClient
{
    [Serializable]
    public sealed class RestAuthException : RestException
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestAuthException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestAuthException(string message)
            : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RestAuthException(string message, Exception inner)
            : base(message, inner)
        {
        }

        #endregion
    }
}
