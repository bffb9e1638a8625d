using ValbeZa.Plugins;
using ValbeZa.RalvoZa.Configuration;
using ValbeZa.RalvoZa.Impl;

namespace ValbeZa.RalvoZa
{
    public partial class RalvoZaDatafeed
    {
        internal const string DatafeedName = RalvoZaDatafeedManager.FeedName;

        public RalvoZaDatafeed(IDatafeedManager manager, AccountConnection accountConnection) : base(manager, accountConnection)
        {
        }

        /// <summary>
        /// The feed's settings from the stored parameters; the shared dxFeed connection starts with them, and the
        /// history reader reads with them.
        /// </summary>
        private void LoadDatafeedSettings()
        {
            var settings = new FeedSettings(DatafeedManager, connectParams);
            dxFeedManager.Instance.Settings = settings;
            historyConnector = new HistoryConnector(this, settings);
        }
    }
}
