using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Generic connection exception - base for all datafeed connection exceptions.<br/>
    /// Used for reporting errors such as:
    /// <list type="bullet">
    /// <item>error in protocol</item>
    /// <item>logic errors</item>
    /// <item>internal errors</item>
    /// </list>
    /// </summary>
    [Serializable]
    public class ConnectionFailureException : Exception
    {
        /// <summary>
        /// Generic connection failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionFailureException()
        {
        }

        /// <summary>
        /// Generic connection failure.
        /// </summary>
        /// <param name="message">More info.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionFailureException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Generic connection failure.
        /// </summary>
        /// <param name="message">More info.</param>
        /// <param name="innerException">Parent exception.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Generic connection failure.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConnectionFailureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Authentification failed for datafeed adapter.
    /// </summary>
    [Serializable]
    public class ConnectionAuthFailureException : ConnectionFailureException
    {
        /// <summary>
        /// Authentification failed for datafeed adapter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionAuthFailureException()
        {
        }

        /// <summary>
        /// Authentification failed for datafeed adapter.
        /// </summary>
        /// <param name="message">More info.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionAuthFailureException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Authentification failed for datafeed adapter.
        /// </summary>
        /// <param name="message">More info.</param>
        /// <param name="innerException">Parent exception.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionAuthFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Authentification failed for datafeed adapter.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConnectionAuthFailureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Network error - base for all datafeed connection exceptions.
    /// </summary>
    [Serializable]
    public class ConnectionNetworkFailureException : ConnectionFailureException
    {
        /// <summary>
        /// Network error - base for all datafeed connection exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionNetworkFailureException()
        {
        }

        /// <summary>
        /// Network error - base for all datafeed connection exceptions.
        /// </summary>
        /// <param name="message">More info.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionNetworkFailureException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Network error - base for all datafeed connection exceptions.
        /// </summary>
        /// <param name="message">More info.</param>
        /// <param name="innerException">Parrent exception.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionNetworkFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Network error - base for all datafeed connection exceptions.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ConnectionNetworkFailureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
