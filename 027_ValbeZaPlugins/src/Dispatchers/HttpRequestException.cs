/*
 * An exception type for HTTP request errors, with the usual message, inner-exception and
 * serialization constructors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace

namespace ValbeZa.Plugins.Dispatchers
{
    [Serializable]
    public class HttpRequestException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Used by the runtime to rebuild the exception from SerializationInfo, which
        /// [Serializable] requires for deserialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected HttpRequestException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
