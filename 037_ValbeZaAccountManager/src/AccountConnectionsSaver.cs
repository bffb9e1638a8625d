using ValbeZa.Base;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Broker.DirectFeed;
using ValbeZa.UserSettings;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Helper.TradingManager.Accounts;

namespace ValbeZa.AccountManager
{
    public class ConnDatafeedParamsItem
    {
        /// <summary>
        /// Typed as object so any value type can be stored; a runtime type not listed in the
        /// serializer's extra types cannot be written and makes serialization throw.
        /// </summary>
        public object Key;
        public object Value;
    }

    public class ConnDatafeedParams
    {
        public List<ConnDatafeedParamsItem> Parameters;
    }

    internal class AccountConnectionsSaver
    {
        /// <summary>
        /// The extra types let XmlSerializer write and read the object-typed Key and Value with
        /// xsi:type, including Exchanges arrays. It is built once and shared because constructing a
        /// serializer is costly.
        /// </summary>
        private static readonly XmlSerializer XmlSer = new XmlSerializer(typeof(ConnDatafeedParams), new Type[] { typeof(ConnDatafeedParamsItem), typeof(List<ConnDatafeedParamsItem>), typeof(Exchanges[]) });
        private readonly ICore _core;

        public AccountConnectionsSaver(ICore core)
        {

        }

        public void Save(IEnumerable<AccountConnection> connections2Save, IEnumerable<AccountConnection> connections2Remove)
        {
            try
            {

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers get no signal that saving failed.
                AT.Error(e);
            }
        }


        public IEnumerable<AccountConnection> Load()
        {
            var connections = new List<AccountConnection>();
            return connections;
        }

        internal Dictionary<int, string> GetExistingConnectionNames()
        {
            var connections = new List<AccountConnection>();
            // ToDictionary throws ArgumentException if two connections share a No. An empty list
            // gives an empty dictionary.
            return connections.ToDictionary(c => c.No, c => c.Name);
        }

        public IEnumerable<IAccount> GetAccountsFromDb(AccountConnection accountConnection)
        {
            var accounts = new List<IAccount>();
            return accounts;
        }

        private static InstrumentTypes MapInstrumentTypes(AccountConnection a, InstrumentTypes b)
        {
            return default(InstrumentTypes);
        }

        public void SaveAccount(Account ac)
        {
        }

        public void SaveSimulationAccountData(Account account)
        {
            
        }

        public void SaveSimulationAccountData(Account account, SqlCeCommand command)
        {

        }

        public void RemoveAccount(Account account)
        {
        }

        public void RestoreReplayDataConnect(AccountConnection accountConnection)
        {

        }
    }
}
