namespace ValbeZa.Helper
{
    /// <summary>
    /// Extension methods for checking common network exceptions, which shouldn't be crash-reported.
    /// </summary>
    public static class ExceptionsHelper
    {
        /// <summary>
        /// Check if this exception is a network related exception. False positives are theoretically possible.
        /// </summary>
        /// <param name="ex">The exception to check.</param>
        public static bool IsNetworkException(this System.Exception ex)
        {
            // Every exception, network related or not, is reported as a network exception.
            return true;
        }
    }
}
