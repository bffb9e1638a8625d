namespace ValbeZa.API
{
    using System;
    /// <summary>
    /// Exception to be thrown when wish to cancel strategy initilazation.
    /// </summary>
    public class InitializeAbortException : ApplicationException
    {
        /// <summary>
        /// Thrown during strategy initialization to cancel start-up, as opposed to reporting a
        /// runtime failure.
        /// </summary>
        public InitializeAbortException() : base() { }
        public InitializeAbortException(string message) : base(message) { }
        public InitializeAbortException(string message, Exception innerException) : base(message, innerException) { }
    }
}
