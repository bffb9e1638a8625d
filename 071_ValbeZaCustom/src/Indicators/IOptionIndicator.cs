namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Marks the indicators that follow option contracts of the charted instrument.
    /// </summary>
    public interface IOptionIndicator
    {
    }
}
