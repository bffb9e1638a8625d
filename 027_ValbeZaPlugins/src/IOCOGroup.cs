namespace ValbeZa.Plugins
{
    /// <summary>
    /// A group of orders tied by the One-Cancels-the-Other rule.
    /// </summary>
    public interface IOCOGroup : IOrdersGroup
    {
    }
}
