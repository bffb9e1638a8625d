namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    /// The template values (description, category, creator, provider key) that every new orders-setup template
    /// starts from.
    /// </summary>
    public sealed class TradingProperties : TemplateItem
    {
        public static TradingProperties SharedProperties { get; } = new TradingProperties();

        /// <summary>
        /// Gives the template the shared values; its own name stays.
        /// </summary>
        public void ReassignProperties(TemplateItem template)
        {
            var name = template.Name;
            Copy(this, template);
            template.Name = name;
        }
    }
}
