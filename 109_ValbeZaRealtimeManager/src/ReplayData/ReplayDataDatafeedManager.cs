using System;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal class ReplayDataDatafeedManager : DatafeedManagerBase,IReplayDatafeedManager
    {
        #region Constructors

        static ReplayDataDatafeedManager()
        {
            // Fixed identifier, so the provider keeps the same Id across runs.
            PluginId = new Guid("4219140B-03F1-4364-AE75-841CA28716F7");
        }

        public ReplayDataDatafeedManager(ReplayDataManager replayDataManager,ReplayDataManagerSaver saver)
        {
            ReplayDataManager = replayDataManager;
            Saver = saver;
        }

        #endregion

        internal static readonly Guid PluginId;
        /// <summary>
        /// Shared constant open-price strategy for this provider.
        /// </summary>
        internal const OpenPriceStrategy OpenPriceStrategy = ValbeZa.Plugins.OpenPriceStrategy.PrevClose;

        internal readonly AccountConnection AccountConnectionInst;
        internal readonly ReplayDataManager ReplayDataManager;
        internal readonly ReplayDataManagerSaver Saver;


        /// <summary>
        /// Always returns null; callers receive no account connection.
        /// </summary>
        public AccountConnection GetAccountConnectionInst()
        {
            return null;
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
                return Common.GetLangText(945);
            }
        }


        public override string Description
        {
            get
            {
                return Common.GetLangText(946);
            }
        }


        /// <summary>
        /// Always returns null; no datafeed is created here.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return null;
        }

        public IReplayDatafeed GetDatafeed()
        {
            return null;
        }

        /// <summary>
        /// Always true, regardless of whether any feed exists.
        /// </summary>
        public bool IsReplayDataDatafeedCreated
        {
            get
            {
                return true;
            }
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return null;
        }

        /// <summary>
        /// Reported both as broker and as datafeed provider.
        /// </summary>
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
        /// Has no effect; StopReplay still calls it after stopping.
        /// </summary>
        internal void DatafeedDisconnected()
        {
        }
    }
}
