namespace ValbeZa.Custom.Indicators.Fundamentals
{
    /// <summary>
    /// Marks the indicators that show fundamental data of the instrument.
    /// </summary>
    public interface IFunamentalIndicator
    {
    }
}
