namespace ValbeZa.Plugins
{
    /// <summary>
    /// A group of orders tied by the One-Reduces-the-Other rule.
    /// </summary>
    public interface IOROGroup : IOrdersGroup
    {
    }
}
