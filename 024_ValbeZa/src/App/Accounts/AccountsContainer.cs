using System.Collections.Generic;
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;
using AccountInfo = Accounts.AccountInfo;

namespace App.Accounts
{
    /// <summary>
    /// This model represents the portfolios.
    /// </summary>
    internal sealed class AccountsContainer : JsonModelBase 
    {
        #region Propeties

        /// <summary>
        /// Gets or sets the accounts available within the portfolio.
        /// </summary>
        /// <value>
        /// Contains a list of acessible accounts.
        /// </value>
        [JsonProperty("accounts")]
        public List<AccountInfo> Accounts
        {
            // Null when the "accounts" key is absent or null in the JSON, so callers need to check
            // it before iterating.
            get => _accounts;
            set => _accounts = value;
        }

        #endregion
        private List<AccountInfo> _accounts;
    }
}
