/*
 * Exception type for cache failures, with the usual message and inner-exception constructors plus
 * a protected one that rebuilds the exception from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class InvalidCacheException : Exception
    {
        public InvalidCacheException()
        { }

        public InvalidCacheException(string message)
            : base(message)
        { }

        public InvalidCacheException(string message, Exception inner)
            : base(message, inner)
        { }

        protected InvalidCacheException( 
            SerializationInfo info, 
            StreamingContext context
            ) : base(info, context) { }
    }
}
