/*
 * Stores account connections and their accounts in a SQL Server Compact file in the user
 * directory, creating the file and its two tables the first time it is opened. Save writes each
 * connection row with its datafeed parameters turned into XML through the two wrapper classes.
 * Load turns those rows back into connections, skipping any whose datafeed manager the core has
 * not loaded. Accounts rows are keyed by account name plus connection number: SaveAccount writes
 * them, SaveSimulationAccountData updates their cash value and GetAccountsFromDb reads them. Most
 * methods open and dispose their own connection, and Save, SaveAccount and RemoveAccount log
 * exceptions with AT.Error instead of throwing.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Helper.TradingManager.Accounts;

namespace ValbeZa.AccountManager
{
    /// <summary>
    /// One datafeed parameter in a form XmlSerializer can write; both fields are object, so each is
    /// written with its runtime type.
    /// </summary>
    public class ConnDatafeedParamsItem
    {
        public object Key;
        public object Value;
    }

    /// <summary>
    /// Root object that XmlSer writes and reads; Parameters can come back null, which
    /// DeserializeParameters treats as an empty list.
    /// </summary>
    public class ConnDatafeedParams
    {
        public List<ConnDatafeedParamsItem> Parameters;
    }

    internal class AccountConnectionsSaver
    {
        /// <summary>
        /// Shared by SerializeParameters and DeserializeParameters; the extra types let the
        /// object-typed Key and Value hold item lists or Exchanges arrays.
        /// </summary>
        private static readonly XmlSerializer XmlSer = new XmlSerializer(typeof(ConnDatafeedParams), new Type[] { typeof(ConnDatafeedParamsItem), typeof(List<ConnDatafeedParamsItem>), typeof(Exchanges[]) });
        private readonly ICore _core;

        public AccountConnectionsSaver(ICore core)
        {
            _core = core;
        }

        /// <summary>
        /// The database in the user directory: the account connections with their datafeed's parameters, and
        /// the accounts seen on them.
        /// </summary>
        private string DatabasePath
        {
            get { return Path.Combine(_core.GetUserDirectory(), "AccountConnections.sdf"); }
        }

        /// <summary>
        /// Returns an opened connection that the caller must dispose; a missing file is created
        /// with the schema, so any method that calls this creates the database.
        /// </summary>
        private SqlCeConnection Open()
        {
            var path = DatabasePath;
            var connection = new SqlCeConnection("Data Source=" + path);
            if (!File.Exists(path))
            {
                new SqlCeEngine(connection.ConnectionString).CreateDatabase();
                connection.Open();
                // No is the primary key, so Save deletes a row before inserting it again. Accounts
                // has no foreign key to it, so removing a connection has to delete its accounts
                // explicitly.
                Execute(connection, "CREATE TABLE AccountConnections (No INT PRIMARY KEY, Name NVARCHAR(256), DatafeedManagerId NVARCHAR(64), Parameters NTEXT, IsActiveBroker BIT, IsActiveDataFeedProvider BIT)");
                Execute(connection, "CREATE TABLE Accounts (Name NVARCHAR(256), ConnectionNo INT, Currency INT, CashValue FLOAT, PRIMARY KEY (Name, ConnectionNo))");
                return connection;
            }
            connection.Open();
            return connection;
        }

        private static void Execute(SqlCeConnection connection, string sql, params object[] values)
        {
            using (var command = new SqlCeCommand { Connection = connection, CommandText = sql })
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A null parameter set is written as an empty list, so the Parameters column always holds
        /// XML for saved connections.
        /// </summary>
        private static string SerializeParameters(DatafeedConnectParameters parameters)
        {
            var items = new ConnDatafeedParams
            {
                Parameters = (parameters ?? new DatafeedConnectParameters()).Select(p => new ConnDatafeedParamsItem { Key = p.Key, Value = p.Value }).ToList()
            };
            using (var writer = new StringWriter())
            {
                XmlSer.Serialize(writer, items);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Null or empty XML gives an empty set; when a key appears more than once, the later
        /// item's value wins.
        /// </summary>
        private static DatafeedConnectParameters DeserializeParameters(string xml)
        {
            var parameters = new DatafeedConnectParameters();
            if (string.IsNullOrEmpty(xml))
                return parameters;
            using (var reader = new StringReader(xml))
                foreach (var item in ((ConnDatafeedParams)XmlSer.Deserialize(reader)).Parameters ?? new List<ConnDatafeedParamsItem>())
                    parameters[item.Key] = item.Value;
            return parameters;
        }

        /// <summary>
        /// Removals run first and also delete the connection's accounts; saves delete and reinsert
        /// only the connection row, so its accounts rows stay. A connection in both lists ends up
        /// saved. The statements are not grouped in a transaction, so after an exception the
        /// earlier ones stay applied.
        /// </summary>
        public void Save(IEnumerable<AccountConnection> connections2Save, IEnumerable<AccountConnection> connections2Remove)
        {
            try
            {
                using (var connection = Open())
                {
                    foreach (var accountConnection in connections2Remove ?? Enumerable.Empty<AccountConnection>())
                    {
                        Execute(connection, "DELETE FROM Accounts WHERE ConnectionNo = @p0", accountConnection.Id);
                        Execute(connection, "DELETE FROM AccountConnections WHERE No = @p0", accountConnection.Id);
                    }
                    foreach (var accountConnection in connections2Save ?? Enumerable.Empty<AccountConnection>())
                    {
                        Execute(connection, "DELETE FROM AccountConnections WHERE No = @p0", accountConnection.Id);
                        Execute(connection, "INSERT INTO AccountConnections (No, Name, DatafeedManagerId, Parameters, IsActiveBroker, IsActiveDataFeedProvider) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                            accountConnection.Id, accountConnection.ConnectionName, accountConnection.DatafeedManager?.Id.ToString(),
                            SerializeParameters(accountConnection.DatafeedParameters), accountConnection.IsActiveBroker, accountConnection.IsActiveDataFeedProvider);
                    }
                }
            }
            catch (Exception e)
            {
                AT.Error(e);
            }
        }


        /// <summary>
        /// The saved connections whose datafeed manager is loaded.
        /// </summary>
        public IEnumerable<AccountConnection> Load()
        {
            var connections = new List<AccountConnection>();
            // Returns early without calling Open, so reading never creates the database file.
            if (!File.Exists(DatabasePath))
                return connections;
            using (var connection = Open())
            using (var command = new SqlCeCommand { Connection = connection, CommandText = "SELECT No, Name, DatafeedManagerId, Parameters, IsActiveBroker, IsActiveDataFeedProvider FROM AccountConnections ORDER BY No" })
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var managerId = reader.IsDBNull(2) ? null : reader.GetString(2);
                    // Managers are matched by comparing Id strings, the same form Save writes.
                    // Unmatched rows are skipped but stay in the database.
                    var manager = _core.DatafeedManagers.FirstOrDefault(m => m.Id.ToString() == managerId);
                    if (manager == null)
                        continue;
                    var parameters = DeserializeParameters(reader.IsDBNull(3) ? null : reader.GetString(3));
                    connections.Add(new AccountConnection
                    {
                        Id = Convert.ToInt32(reader.GetValue(0)),
                        ConnectionName = reader.GetString(1),
                        DatafeedManager = manager,
                        DatafeedParameters = parameters,
                        IsActiveBroker = Convert.ToBoolean(reader.GetValue(4)),
                        IsActiveDataFeedProvider = Convert.ToBoolean(reader.GetValue(5)),
                    });
                }
            }
            return connections;
        }

        /// <summary>
        /// Ids cannot repeat because No is the primary key, so ToDictionary gets no duplicate keys;
        /// connections skipped by Load are missing here.
        /// </summary>
        internal Dictionary<int, string> GetExistingConnectionNames()
        {
            var connections = Load().ToList();
            return connections.ToDictionary(c => c.Id, c => c.ConnectionName);
        }

        /// <summary>
        /// Reads only Name and Currency, so CashValue is not restored here; instrument types come
        /// from MapInstrumentTypes starting from InstrumentTypes.Unknown.
        /// </summary>
        public IEnumerable<IAccount> GetAccountsFromDb(AccountConnection accountConnection)
        {
            var accounts = new List<IAccount>();
            if (!File.Exists(DatabasePath))
                return accounts;
            using (var connection = Open())
            using (var command = new SqlCeCommand { Connection = connection, CommandText = "SELECT Name, Currency FROM Accounts WHERE ConnectionNo = @p0" })
            {
                command.Parameters.AddWithValue("@p0", accountConnection.Id);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        accounts.Add(new Account(reader.GetString(0), accountConnection, accountConnection.DatafeedInstrumentsFilter, _core)
                        {
                            Currency = (Currencies)Convert.ToInt32(reader.GetValue(1)),
                            InstrumentTypes = MapInstrumentTypes(accountConnection, InstrumentTypes.Unknown)
                        });
            }
            return accounts;
        }

        /// <summary>
        /// The instrument types the connection's datafeed trades, within those given.
        /// </summary>
        private static InstrumentTypes MapInstrumentTypes(AccountConnection a, InstrumentTypes b)
        {
            // Returns b combined with & and the InstrumentTypes stored under
            // DatafeedInstrumentTypesKey. If DatafeedParameters is null, or the key is missing or
            // holds another type, b comes back unchanged.
            object types = null;
            a.DatafeedParameters?.TryGetValue(DatafeedConnectParameters.DatafeedInstrumentTypesKey, out types);
            return types is InstrumentTypes ? b & (InstrumentTypes)types : b;
        }

        /// <summary>
        /// Delete then insert acts as an upsert on the (Name, ConnectionNo) key; an account with no
        /// connection is stored under connection number 0.
        /// </summary>
        public void SaveAccount(Account ac)
        {
            try
            {
                using (var connection = Open())
                {
                    Execute(connection, "DELETE FROM Accounts WHERE Name = @p0 AND ConnectionNo = @p1", ac.Name, ac.AccountConnection?.Id ?? 0);
                    Execute(connection, "INSERT INTO Accounts (Name, ConnectionNo, Currency, CashValue) VALUES (@p0, @p1, @p2, @p3)", ac.Name, ac.AccountConnection?.Id ?? 0, (int)ac.Currency, ac.CashValue);
                }
            }
            catch (Exception e)
            {
                AT.Error(e);
            }
        }

        /// <summary>
        /// Unlike SaveAccount, this does not catch exceptions, so failures reach the caller.
        /// </summary>
        public void SaveSimulationAccountData(Account account)
        {
            using (var connection = Open())
            using (var command = new SqlCeCommand { Connection = connection })
                SaveSimulationAccountData(account, command);
        }

        /// <summary>
        /// Keeps the simulated account's cash value on the command's connection.
        /// </summary>
        public void SaveSimulationAccountData(Account account, SqlCeCommand command)
        {
            // UPDATE only changes an existing row, so an account that SaveAccount never wrote
            // stays unsaved and no error is raised. The command must not already hold parameters,
            // because @p0 to @p2 are added on every call.
            command.CommandText = "UPDATE Accounts SET CashValue = @p0 WHERE Name = @p1 AND ConnectionNo = @p2";
            command.Parameters.AddWithValue("@p0", account.CashValue);
            command.Parameters.AddWithValue("@p1", account.Name);
            command.Parameters.AddWithValue("@p2", account.AccountConnection?.Id ?? 0);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Matches the same key as SaveAccount, including the 0 used for an account with no
        /// connection.
        /// </summary>
        public void RemoveAccount(Account account)
        {
            try
            {
                using (var connection = Open())
                    Execute(connection, "DELETE FROM Accounts WHERE Name = @p0 AND ConnectionNo = @p1", account.Name, account.AccountConnection?.Id ?? 0);
            }
            catch (Exception e)
            {
                AT.Error(e);
            }
        }

        public void RestoreReplayDataConnect(AccountConnection accountConnection)
        {

        }
    }
}
