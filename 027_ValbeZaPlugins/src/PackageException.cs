using System;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents a <see cref="Package"/> exception
    /// </summary>
    [Serializable]
    public class PackageException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageException"/> class.
        /// </summary>
        public PackageException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public PackageException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public PackageException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected PackageException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
