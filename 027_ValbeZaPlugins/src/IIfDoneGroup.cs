namespace ValbeZa.Plugins
{
    /// <summary>
    /// A group of orders tied by the If-Done rule.
    /// </summary>
    public interface IIfDoneGroup : IOrdersGroup
    {
    }
}
