namespace ValbeZa.LMAX
{
    /// <summary>The plug-in's switches.</summary>
    internal static class Module
    {
        /// <summary>Whether time and sales and Level 2 also come over the FIX client (off: no FIX client here).</summary>
        public static bool FixTimeSalesActivated;
    }
}
