/*
 * Holds the state for one account request: the request id, the account, and a map of balances
 * keyed by string. Each field has a plain getter and setter.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.Converters {
    internal sealed class AccountConverter {
        private UInt32 requestId;
        private DatafeedAccount account;
        private Dictionary<String, WebAPI_1.Balance> balances;

        public UInt32 GetRequestId() {
            return this.requestId;
        }

        public void SetRequestId(UInt32 value) {
            this.requestId = value;
        }

        public DatafeedAccount GetAccount() {
            return this.account;
        }

        public void SetAccount(DatafeedAccount value) {
            this.account = value;
        }

        public Dictionary<String, WebAPI_1.Balance> GetBalances() {
            return this.balances;
        }

        public void SetBalances(Dictionary<String, WebAPI_1.Balance> value) {
            this.balances = value;
        }

        public AccountConverter(DatafeedAccount account, UInt32 requestId) {
            this.account = (DatafeedAccount)null;
            // The balances map is created here, so GetBalances returns an empty map rather than
            // null until SetBalances replaces it.
            this.balances = new Dictionary<String, WebAPI_1.Balance>();
            this.requestId = requestId;
            this.account = account;
        }
    }
}
