namespace ValbeZa.Custom
{
    /// <summary>
    /// Texts the indicators name their selectors by.
    /// </summary>
    internal static class Strings
    {
        public static string OptionType
        {
            get { return "Option Type"; }
        }
    }
}
