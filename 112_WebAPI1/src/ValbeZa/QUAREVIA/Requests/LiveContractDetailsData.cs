/*
 * Groups what one live contract-details request carries: its request info, the bar store for bars,
 * tick data and ask/bid history. Every field is read and written through paired getters and
 * setters with no validation.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.Requests {
    internal sealed class LiveContractDetailsData {
        private DatafeedRequestInfo requestInfo;
        private IBarStore barStore;
        private DatafeedTicksData ticksData;
        private AskBidHistoryData askBidHistoryData;

        public DatafeedRequestInfo GetRequestInfo() {
            return this.requestInfo;
        }

        public void SetRequestInfo(DatafeedRequestInfo value) {
            this.requestInfo = value;
        }

        public IBarStore GetBarStore() {
            return this.barStore;
        }

        public void SetBarStore(IBarStore value) {
            this.barStore = value;
        }

        public DatafeedTicksData GetTicksData() {
            return this.ticksData;
        }

        public void SetTicksData(DatafeedTicksData value) {
            this.ticksData = value;
        }

        public AskBidHistoryData GetAskBidHistoryData() {
            return this.askBidHistoryData;
        }

        public void SetAskBidHistoryData(AskBidHistoryData value) {
            this.askBidHistoryData = value;
        }

        /// <summary>
        /// The bar store stays null until SetBarStore is called. The other fields likewise start
        /// null.
        /// </summary>
        public LiveContractDetailsData() {
            this.barStore = (IBarStore)null;
        }

        /// <summary>
        /// Only the request info is taken here. The parameterless form leaves the request info null
        /// as well.
        /// </summary>
        public LiveContractDetailsData(DatafeedRequestInfo reqInfo) {
            this.barStore = (IBarStore)null;
            this.requestInfo = reqInfo;
        }
    }
}
