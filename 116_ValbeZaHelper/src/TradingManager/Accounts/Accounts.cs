using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
namespace ValbeZa.Helper.TradingManager.Accounts
{
    /// <summary>
    /// Account container
    /// </summary>
    public class Accounts : Dictionary<int, IAccount>, IAccounts, IEnumerable<IAccount>
    {
        /// <summary>
        /// gets the desired account by name
        /// </summary>
        public IAccount GetAccountByName(String name)
        {
            return Values.FirstOrDefault(a => a.Equals(name));
        }
        /// <summary>
        /// gets the desired account by instrument
        /// </summary>
        public IAccount GetAccountByInstrument(IInstrument instrument)
        {
            return Values.FirstOrDefault(a => a.IsDefault && (a.InstrumentsFilter4Trade == null || a.InstrumentsFilter4Trade.IsMatch(instrument)))
                ?? Values.FirstOrDefault(a => a.InstrumentsFilter4Trade == null || a.InstrumentsFilter4Trade.IsMatch(instrument));
        }
        public IAccount GetAccountById(Int32 id)
        {
            IAccount account;
            return TryGetValue(id, out account) ? account : null;
        }
        /// <summary>
        /// returns true if Account already exists
        /// </summary>
        public bool Exists(IAccount ac)
        {
            return ac != null && Values.Contains(ac);
        }
        /// <summary>
        /// returns the enumerator
        /// </summary>
        public new IEnumerator<IAccount> GetEnumerator()
        {
            return Values.GetEnumerator();
        }
    }
}
