/*
 * Maps the JSON key account_size to a 64-bit account size value.
 */
using Newtonsoft.Json;

namespace Accounts
{
    class AccountInfo
    {
        private long _accountSize;

        [JsonProperty("account_size")]
        public long AccountSize { get { return this._accountSize; } set { this._accountSize = value; } }
    }
}
