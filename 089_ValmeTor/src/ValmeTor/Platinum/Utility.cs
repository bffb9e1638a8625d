namespace ValmeTor.Platinum
{
    internal static class Utility
    {
        /// <summary>
        /// The resource key of the tag that marks a global message meant for the hedge escort.
        /// </summary>
        public static string CutOffGlobalMessage()
        {
            return "Str_HedgeEscort";
        }
    }
}
