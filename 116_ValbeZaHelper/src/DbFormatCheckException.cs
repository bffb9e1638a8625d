/*
 * Defines a serializable exception type whose constructors only forward a message, inner exception
 * or serialization data to Exception, adding no fields or behavior.
 */
#region Using Declarations

using System;

#endregion

namespace ValbeZa.Helper
{
    [Serializable]
    public class DbFormatCheckException : Exception
    {
        #region Constructors

        public DbFormatCheckException() : base()
        {
        }

        public DbFormatCheckException(string message)
            : base(message)
        {
        }

        public DbFormatCheckException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor through which a formatter rebuilds the exception from stored
        /// data.
        /// </summary>
        protected DbFormatCheckException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
