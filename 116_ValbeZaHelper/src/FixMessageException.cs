#region Using Declarations

using System;

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// Class FixMessageException.
    /// </summary>
    public class FixMessageException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FixMessageException"/> class.
        /// </summary>
        public FixMessageException() 
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixMessageException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FixMessageException(string message)
            : base(message)
        {
        }

        #endregion
    }
}
