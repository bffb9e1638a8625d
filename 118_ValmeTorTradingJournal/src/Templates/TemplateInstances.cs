using ValbeZa.Plugins;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The journal's templates by name.
    /// </summary>
    internal sealed class TemplateInstances
    {
        /// <summary>
        /// The journal template of the name, or null when the template manager has none.
        /// </summary>
        public TemplateInstance FindByName(string name)
        {
            var item = CoreInstanse.Current?.TemplateManager?.LoadTemplate(TradingJournalManager.TradingJournalTemplateCategory, name) as TradingJournalTemplateItem;
            return item != null ? new TemplateInstance(item) : null;
        }
    }
}
