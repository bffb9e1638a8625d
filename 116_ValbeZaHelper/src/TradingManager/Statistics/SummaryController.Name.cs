namespace ValbeZa.Helper.TradingManager.Statistics
{
    /// <summary>
    /// A summary controller known by the name of the summary it stands for (such as "KeyMetrics"), before
    /// a provider and a grid are bound to it.
    /// </summary>
    public sealed partial class SummaryController
    {
        private readonly string name;

        public SummaryController(string name)
        {
            this.name = name;
        }

        public string Name => name;
    }
}
