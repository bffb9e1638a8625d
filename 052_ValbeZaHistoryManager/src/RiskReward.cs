using System;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// The instrument of a risk/reward tool: its bars come from any cached series of its
    /// instrument, and its own datafeed is <see cref="DatafeedId"/>.
    /// </summary>
    public class RiskReward : Instrument
    {
        public static readonly Guid DatafeedId = new Guid("5A6B2E0D-3F1C-4C77-9C1E-2B8D7A4F6E10");

        public RiskReward(ICore core) : base(core)
        {
        }
    }

    /// <summary>
    /// The instrument of a risk/reward tool on an average entry price.
    /// </summary>
    public class RiskRewardAverage : Instrument
    {
        public RiskRewardAverage(ICore core) : base(core)
        {
        }
    }
}
