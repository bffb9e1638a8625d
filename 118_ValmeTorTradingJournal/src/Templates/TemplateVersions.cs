using System.Linq;
using ValbeZa.Plugins;

namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The versions of the journal's templates.
    /// </summary>
    internal sealed class TemplateVersions
    {
        /// <summary>
        /// The highest version among the templates of the category (the journal's with null); 0
        /// without templates or template manager.
        /// </summary>
        public int GetMostRecentVersion(string category)
        {
            var templateManager = CoreInstanse.Current?.TemplateManager;
            if (templateManager == null)
                return 0;
            category = category ?? TradingJournalManager.TradingJournalTemplateCategory;
            return templateManager.GetTemplates(category)
                .Select(name => templateManager.LoadTemplate(category, name))
                .Where(template => template != null)
                .Select(template => template.Version)
                .DefaultIfEmpty(0)
                .Max();
        }
    }
}
