/*
 * Registers a paper-trading variant of the challenge manager that inherits its datafeed creation
 * but reports its own identifier and name.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa
{
    public class PaperTradingDatafeedManager : TraderChallengeDatafeedManager
    {
        internal const string FeedName = "Paper Trading";
        /// <summary>
        /// Hides the base PluginId, so Id reports this value while ConfigurationId still returns
        /// the base class's identifier.
        /// </summary>
        internal new static Guid PluginId = Guid.Parse("4223e47f-b060-4622-99bf-3d233d508dd0");
        public Guid ConfigurationId => TraderChallengeDatafeedManager.PluginId;

        public override Guid Id => PluginId;

        public override string Name => FeedName;

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return null;
        }

    }
}
