/*
 * Plain holder of a bar count and a template name and category, with no logic.
 */
namespace ValbeZa.Plugins
{
    public class TradeChartsSnapshotSettings
    {
        #region Settings
        public int BarsCount { get; set; }

        public string TemplateName { get; set; }

        public string TemplateCategory { get; set; }
        #endregion

    }
}
