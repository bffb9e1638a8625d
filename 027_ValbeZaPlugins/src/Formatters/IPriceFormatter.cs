namespace ValbeZa.Plugins.Formatters
{
    /// <summary>
    /// Formats a price for display.
    /// </summary>
    public interface IPriceFormatter : IFormatter<double>
    {
    }
}
