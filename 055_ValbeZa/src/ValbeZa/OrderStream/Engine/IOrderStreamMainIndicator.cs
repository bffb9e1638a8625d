namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// The footprint indicator itself, as against the statistics indicators beside it.
    /// </summary>
    public interface IOrderStreamMainIndicator : IOrderStreamIndicator
    {
    }
}
