// Stand-in for the vendor's account service: it hands out the trader-challenge accounts of the signed-in
// user. No one signs in to it here, so it holds only the accounts put into it and gives them back.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.ZendaRia.Models
{
    public static class ZendaRiaApi
    {
        private static readonly List<TraderChallengeAccount> Accounts = new List<TraderChallengeAccount>();

        /// <summary>
        /// Keeps an account as one of the signed-in user's accounts.
        /// </summary>
        public static void AddTradingAccount(TraderChallengeAccount account)
        {
            lock (Accounts)
                Accounts.Add(account);
        }

        /// <summary>
        /// The user's trader-challenge accounts; null while none is known (not signed in).
        /// </summary>
        public static Task<IEnumerable<TraderChallengeAccount>> GetAllTradingAccountsAsync()
        {
            lock (Accounts)
                return Task.FromResult(Accounts.Count == 0 ? null : (IEnumerable<TraderChallengeAccount>)Accounts.ToArray());
        }
    }
}
