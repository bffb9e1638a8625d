namespace ValbeZa.Helper
{
    /// <summary>
    /// The delimiters that the ToString of the chart drawings put between their values.
    /// </summary>
    public static class ToStringHelper
    {
        public const string Pipe = "|";
    }
}
