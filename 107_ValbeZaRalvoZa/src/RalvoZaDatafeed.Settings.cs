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
        /// The feed's settings from the stored parameters; the shared dxFeed connection starts with them.
        /// </summary>
        private void LoadDatafeedSettings()
        {
            dxFeedManager.Instance.Settings = new FeedSettings(DatafeedManager, connectParams);
        }
    }
}
