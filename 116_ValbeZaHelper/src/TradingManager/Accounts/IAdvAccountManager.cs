/*
 * Account management contract: create an account from a connection and datafeed account, persist
 * accounts and simulation data, remove one, or remove old ones given a connection and a
 * recent-accounts count.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager.Accounts
{
    public interface IAdvAccountManager
    {
        Account CreateAccount(AccountConnection connection, DatafeedAccount datafeedAccount);

        void SaveAcountInDB(Account ac);

        void SaveSimulationAccountData(Account account);

        void RemoveAccount(Account account);

        void RemoveOldAccounts(AccountConnection connection, int recentAccountsCount);
    }
}
