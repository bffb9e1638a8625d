namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// A journal template found by name.
    /// </summary>
    internal sealed class TemplateInstance
    {
        public TemplateInstance(TradingJournalTemplateItem item)
        {
            Item = item;
        }

        public TradingJournalTemplateItem Item { get; }
    }
}
