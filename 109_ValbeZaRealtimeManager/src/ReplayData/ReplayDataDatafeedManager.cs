/*
 * Presents replayed recordings as a datafeed provider and broker. The constructor publishes itself
 * in the static Instance and builds the single AccountConnection bound to this manager.
 * CreateDatafeed makes a ReplayDataDatafeed and keeps it as the current datafeed, which
 * GetDatafeed and IsReplayDataDatafeedCreated read. DatafeedDisconnected asks the realtime manager
 * to disconnect the connection once a datafeed exists.
 */
using System;
using System.Threading;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal class ReplayDataDatafeedManager : DatafeedManagerBase,IReplayDatafeedManager
    {
        #region Constructors

        static ReplayDataDatafeedManager()
        {
            // Fixed identity that Id returns for this provider.
            PluginId = new Guid("4219140B-03F1-4364-AE75-841CA28716F7");
        }

        public ReplayDataDatafeedManager(ReplayDataManager replayDataManager,ReplayDataManagerSaver saver)
        {
            ReplayDataManager = replayDataManager;
            Saver = saver;
            // Each construction replaces Instance, so the most recently built manager is the one
            // that CtlRecordManager.StopReplay reaches.
            Instance = this;
            AccountConnectionInst = new AccountConnection
            {
                ConnectionName = "Replay Datafeed",
                DatafeedManager = this,
                IsActiveDataFeedProvider = true,
            };
        }

        private ReplayDataDatafeed _datafeed;

        /// <summary>The replay datafeed manager of the running realtime manager.</summary>
        internal static ReplayDataDatafeedManager Instance { get; private set; }

        #endregion

        internal static readonly Guid PluginId;
        /// <summary>
        /// Open prices of replayed data follow the previous close.
        /// </summary>
        internal const OpenPriceStrategy OpenPriceStrategy = ValbeZa.Plugins.OpenPriceStrategy.PrevClose;

        internal readonly AccountConnection AccountConnectionInst;
        internal readonly ReplayDataManager ReplayDataManager;
        internal readonly ReplayDataManagerSaver Saver;


        /// <summary>
        /// The one account connection of the replay datafeed.
        /// </summary>
        public AccountConnection GetAccountConnectionInst()
        {
            return AccountConnectionInst;
        }

        public override Guid Id
        {
            get
            {
                return PluginId;
            }
        }

        public override string Name
        {
            get
            {
                return "Replay Data";
            }
        }


        public override string Description
        {
            get
            {
                return "Plays recorded quotes back as a datafeed";
            }
        }


        /// <summary>
        /// The replay datafeed of the connection; there is one at a time.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            var datafeed = new ReplayDataDatafeed(this, accountConnection);
            // Swaps in the new datafeed atomically, so a concurrent reader gets either the old one
            // or the new one. Only the latest datafeed is kept.
            Interlocked.Exchange(ref _datafeed, datafeed);
            return datafeed;
        }

        public IReplayDatafeed GetDatafeed()
        {
            return _datafeed;
        }

        public bool IsReplayDataDatafeedCreated
        {
            get
            {
                return _datafeed != null;
            }
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            // The replay datafeed has no connect parameters control.
            return null;
        }

        public override bool IsBroker
        {
            get
            {
                return true;
            }
        }

        public override bool IsDatafeedProvider
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Disconnects the replay datafeed once a replay has stopped.
        /// </summary>
        internal void DatafeedDisconnected()
        {
            // Without a created datafeed there is nothing to disconnect, so the call does nothing.
            if (_datafeed != null)
                ReplayDataManager.RealtimeManager.DisconnectDatafeed(AccountConnectionInst, false);
        }
    }
}
