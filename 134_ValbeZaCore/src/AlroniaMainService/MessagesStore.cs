/*
 * Persists messages in a password-protected SQLite file under the application data path and reads
 * them back. Each public method opens its own connection from a cached connection string and
 * closes it in a finally block, so no connection is shared between calls. Each row carries a done
 * flag plus pending-read and pending-delete flags. Marking a message pending sets its flag and
 * done together, which takes it out of the open set while the pending queries keep listing its id
 * until it is unmarked. Init has to run first so that the table and its indexes exist.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.Utils;
using ValbeZa.Server.DataModels;
using ValbeZa.Helper;
using MessagePriority = ValbeZa.Plugins.TelteNor.MessagePriority;

#endregion

namespace ValbeZa.Core.AlroniaMainService
{
    internal sealed class MessagesStore : IMessagesStore
    {
        private readonly Service _service;
        /// <summary>
        /// Supplies the data path and password for the connection string, and EncodeParam, which
        /// turns values into SQL text for the queries built by concatenation.
        /// </summary>
        private readonly ICore _core;
        /// <summary>
        /// Built once by GetConnectionString and reused for every later connection.
        /// </summary>
        private string _connectionString;

        public MessagesStore(Service service, ICore core)
        {
            _service = service;
            _core = core;
        }

        public void Init()
        {
            InitMessagesDb();
        }

        private void InitMessagesDb()
        {
            var conn = GetSqLiteConnection();
            try
            {
                // The indexes are created only when this returns true. IF NOT EXISTS in each
                // statement keeps a repeated run harmless.
                if (conn.CreateTableIfNotExists<MessagePersist>())
                {
                    conn.ExecuteSingleNoneQuery(GetReadedIndexCreateSql());
                    conn.ExecuteSingleNoneQuery(GetPendingReadIndexCreateSql());
                    conn.ExecuteSingleNoneQuery(GetPendingDeleteIndexCreateSql());
                }
            }
            finally
            {
                conn.Close();
            }
        }

        // To be able to request messages since last app start
        public DateTime GetRecentMessageTimestamp()
        {
            // GetOpenMessages already returns rows newest first, so this picks the first one, but
            // it still loads every open message to find it.
            var msg = GetOpenMessages().OrderByDescending(m => m.timestamp).FirstOrDefault();

            // If there are no messages return minvalue.
            if (msg == null)
                return DateTime.MinValue;

            return msg.timestamp;
        }

        public bool SaveMsg(ValbeZaMessage msg, out ValbeZa.Plugins.TelteNor.MessageStatus status)
        {
            // Converts the message to the persisted row shape before the insert.
            var messagePersist = msg.CreatePersistObj();

            var conn = GetSqLiteConnection();
            try
            {
                var result = conn.Insert(messagePersist);
                // status is set to New whenever Insert returns, even if no row was added. Only the
                // return value reports success, and it is true for exactly one inserted row.
                status = ValbeZa.Plugins.TelteNor.MessageStatus.New;
                return (result == 1);
            }
            finally
            {
                conn.Close();
            }
        }

        public IEnumerable<ValbeZaMessage> GetOpenMessages()
        {
            var messages = new List<ValbeZaMessage>();

            var conn = GetSqLiteConnection();
            try
            {
                // Returns only rows whose done flag is false, newest first, each decoded by
                // DecodePersistMsg.
                conn.ExecuteDataReader("SELECT * FROM " + UserMessageTableHelper.UserMessageTableName + " WHERE " + UserMessageTableHelper.ColnameDone + "=False ORDER BY " + UserMessageTableHelper.ColnameTimestamp + " DESC", r =>
                {
                    var msg = DecodePersistMsg(r);
                    messages.Add(msg);
                    return true;
                });
                return messages;
            }
            finally
            {
                conn.Close();
            }
        }

        public bool IsMessageOpen(long msgId)
        {
            // Ids of zero or below return false without touching the database. For example, id -1,
            // which MessageWrapper treats as having no stored priority, is never reported open.
            if (msgId <= 0L)
                return false;

            var conn = GetSqLiteConnection();
            try
            {
                // The id passes through EncodeParam before it is joined into the SQL. A count
                // above zero means the row exists and is not done.
                var result = conn.ExecuteScalar<int>("SELECT Count(*) FROM UserMessage WHERE _id = " + this._core.EncodeParam(msgId) + " AND done=False");
                return (Convert.ToInt32(result) > 0);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Reads each column by name, so the column order in the table does not matter. name, html
        /// and url go through Convert.ToString on GetValue, so a NULL in those columns does not
        /// throw as GetString would.
        /// </summary>
        private static ValbeZaMessage DecodePersistMsg(SQLiteDataReader a)
        {
            var message = new MessagePersist
            {
                _id = a.GetInt64(a.GetOrdinal(UserMessageTableHelper.ColnameId)),
                timestamp = a.GetDateTime(a.GetOrdinal(UserMessageTableHelper.ColnameTimestamp)),
                priority = (MessagePriority)a.GetInt32(a.GetOrdinal(UserMessageTableHelper.ColnamePriority)),
                name = Convert.ToString(a.GetValue(a.GetOrdinal(UserMessageTableHelper.ColnameName))),
                html = Convert.ToString(a.GetValue(a.GetOrdinal(UserMessageTableHelper.ColnameHtml))),
                url = Convert.ToString(a.GetValue(a.GetOrdinal(UserMessageTableHelper.ColnameUrl))),
                pending_readed = a.GetBoolean(a.GetOrdinal(UserMessageTableHelper.ColnamePendingReaded)),
                pending_delete = a.GetBoolean(a.GetOrdinal(UserMessageTableHelper.ColnamePendingDeleted)),
                done = a.GetBoolean(a.GetOrdinal(UserMessageTableHelper.ColnameDone))
            };

            // Only the message fields are copied, so the pending and done flags read above are not
            // carried over. payloadAction is XML-deserialized from the url column.
            var msg = new ValbeZaMessage()
            {
                id = message._id,
                html = message.html,
                name = message.name,
                priority = message.priority,
                timestamp = message.timestamp,
                url = message.url,
                payloadAction = SerializationHelper.XmlDeserialize<MessagePayloadAction>(message.url)
            };

            return msg;
        }

        #region Persistence

        // Generic update to be able to store name, priority, html and url.
        public void UpdateMessageStatus(IServerMessage msg)
        {
            var conn = GetSqLiteConnection();
            // Values are bound by name from the anonymous object rather than joined into the SQL.
            // The done, pending and up_to_date columns are left unchanged.
            var sql = "UPDATE " + UserMessageTableHelper.UserMessageTableName + " SET " +
                    UserMessageTableHelper.ColnameName + "=@name," +
                    UserMessageTableHelper.ColnamePriority + "=@priority," +
                    UserMessageTableHelper.ColnameHtml + "=@html," +
                    UserMessageTableHelper.ColnameUrl + "=@url" +
                    " WHERE _id=@id";
                                        
            try
            {
                // Priority is stored as its integer value, which matches the GetInt32 and cast in
                // DecodePersistMsg.
                conn.ExecuteSingleNoneQuery(sql, new
                {
                    name = msg.Name,
                    priority = (int)msg.Priority,
                    html = msg.Html,
                    url = msg.Url,
                    id = msg.Id
                });
            }
            finally
            {
                conn.Close();
            }
        }
        
        public void UpdateMessageStatus(long msgId, ValbeZa.Plugins.TelteNor.MessageStatus status)
        {
            var conn = GetSqLiteConnection();
            // done becomes true only for Closed or Expired. Any other status, such as Open, sets
            // it back to false and reopens the message. up_to_date is cleared in every case.
            var sql = "UPDATE " + UserMessageTableHelper.UserMessageTableName + " SET up_to_date=False, " +
                                  UserMessageTableHelper.ColnameDone + "=" + this._core.EncodeParam(status == ValbeZa.Plugins.TelteNor.MessageStatus.Closed || status == ValbeZa.Plugins.TelteNor.MessageStatus.Expired) +
                                  " WHERE _id = " + this._core.EncodeParam(msgId);
            try
            {
                conn.ExecuteSingleNoneQuery(sql);
            }
            finally
            {
                conn.Close();
            }
        }

        // Pending readed
        public void MarkMessageAsPendingReaded(long msgId)
        {
            var conn = GetSqLiteConnection();
            // Sets done along with the pending flag. The message then leaves GetOpenMessages and
            // IsMessageOpen, while GetPendingMessages4MarkAsReaded still lists it.
            var sql = "UPDATE " + UserMessageTableHelper.UserMessageTableName + " SET up_to_date=False, " +
                                  UserMessageTableHelper.ColnamePendingReaded + "=True, " +
                                  UserMessageTableHelper.ColnameDone + "=True" +
                                  " WHERE _id = " + this._core.EncodeParam(msgId);
            try
            {
                conn.ExecuteSingleNoneQuery(sql);
            }
            finally
            {
                conn.Close();
            }
        }

        public void MarkMessageAsPendingDelete(long msgId)
        {
            var conn = GetSqLiteConnection();
            // As with the pending-read mark, done is set too. The message is no longer open, but
            // GetPendingMessages4MarkAsDeleted returns its id.
            var sql = "UPDATE " + UserMessageTableHelper.UserMessageTableName + " SET up_to_date=False, " +
                                  UserMessageTableHelper.ColnamePendingDeleted + "=True, " +
                                  UserMessageTableHelper.ColnameDone + "=True" +
                                  " WHERE _id = " + this._core.EncodeParam(msgId);
            try
            {
                conn.ExecuteSingleNoneQuery(sql);
            }
            finally
            {
                conn.Close();
            }
        }

        public void UnMarkMessageAsPendingDeleted(long msgId)
        {
            var conn = GetSqLiteConnection();
            // Clears only the pending-delete flag. done stays true and up_to_date is not touched,
            // so the message does not reopen.
            var sql = "UPDATE " + UserMessageTableHelper.UserMessageTableName + " SET " +
                                  UserMessageTableHelper.ColnamePendingDeleted + "=False" +
                                  " WHERE _id = " + this._core.EncodeParam(msgId);
            try
            {
                conn.ExecuteSingleNoneQuery(sql);
            }
            finally
            {
                conn.Close();
            }
        }

        public void UnMarkMessage4PendingReaded(long msgId)
        {
            var conn = GetSqLiteConnection();
            // Works like the pending-delete unmark but for pending_readed, and binds the id as a
            // parameter instead of passing it through EncodeParam. done stays true here as well.
            const string sql = "UPDATE UserMessage set pending_readed=False where _id=@id";
            try
            {
                conn.ExecuteSingleNoneQuery(sql, new
                {
                    id = msgId
                });
            }
            finally
            {
                conn.Close();
            }
        }

        public IEnumerable<long> GetPendingMessages4MarkAsReaded()
        {
            var l = new List<long>();

            var conn = GetSqLiteConnection();
            try
            {
                // Collects the id of every row still flagged pending read, whatever its done
                // value.
                conn.ExecuteDataReader("SELECT _id FROM " + UserMessageTableHelper.UserMessageTableName + " WHERE " + UserMessageTableHelper.ColnamePendingReaded + "=True", r =>
                {
                    var id = r.GetInt64(r.GetOrdinal(UserMessageTableHelper.ColnameId));
                    l.Add(id);
                    return true;
                });
                return l;
            }
            finally
            {
                conn.Close();
            }
        }

        public IEnumerable<long> GetPendingMessages4MarkAsDeleted()
        {
            var l = new List<long>();

            var conn = GetSqLiteConnection();
            try
            {
                // Same as the pending-read query, but for rows flagged pending delete.
                conn.ExecuteDataReader("SELECT _id FROM " + UserMessageTableHelper.UserMessageTableName + " WHERE " + UserMessageTableHelper.ColnamePendingDeleted + "=True", r =>
                {
                    var id = r.GetInt64(r.GetOrdinal(UserMessageTableHelper.ColnameId));
                    l.Add(id);
                    return true;
                });
                return l;
            }
            finally
            {
                conn.Close();
            }
        }

        private SQLiteConnection GetSqLiteConnection()
        {
            // Returns a new connection on each call, and callers close it in finally. With
            // Pooling=True in the string, that close can hand the underlying connection back to
            // the pool.
            return new SQLiteConnection(GetConnectionString());
        }

        private string GetConnectionString()
        {
            if (_connectionString != null)
                return _connectionString;

            // The path joins ApplicationDataPath, the directory separator, and a file name built
            // from UserMessageTableHelper.MyMessages plus a fixed suffix.
            var destFile = _core.ApplicationDataPath + Path.DirectorySeparatorChar + UserMessageTableHelper.MyMessages + "-agena-encrypted.dblite";

            // The core's Password goes into the string, and Version=3 selects the SQLite 3 format.
            // Because the result is cached, later changes to ApplicationDataPath or Password do
            // not reach new connections.
            _connectionString = "Data Source=" + destFile + ";Version=3;Password=" + _core.Password + ";Pooling=True;Compress=False;";

            return _connectionString;
        }

        private string GetReadedIndexCreateSql()
        {
            // Indexes the done column, which IsMessageOpen filters on.
            return "CREATE INDEX IF NOT EXISTS IX_HIDE ON UserMessage (done)";
        }

        private string GetPendingReadIndexCreateSql()
        {
            return "CREATE INDEX IF NOT EXISTS IX_PENDINGREAD ON UserMessage (pending_readed)";
        }

        private string GetPendingDeleteIndexCreateSql()
        {
            return "CREATE INDEX IF NOT EXISTS IX_PENDINGDELETE ON UserMessage (pending_delete)";
        }

        public IEnumerable<Pair<ValbeZaMessage, ValbeZa.Plugins.TelteNor.MessageStatus>> GetLastMessages(DateTime startDt, int maxCount)
        {
            var l = new List<Pair<ValbeZaMessage, ValbeZa.Plugins.TelteNor.MessageStatus>>();

            var conn = GetSqLiteConnection();
            try
            {
                // Reads only rows newer than startDt, by a strict greater-than, open and done
                // alike, newest first. A maxCount of zero or below adds no LIMIT, while a maxCount
                // of 20 appends " LIMIT 20".
                conn.ExecuteDataReader(@"SELECT * FROM UserMessage WHERE " + UserMessageTableHelper.ColnameTimestamp + " > " + this._core.EncodeParam(startDt, true) + " ORDER BY " + UserMessageTableHelper.ColnameTimestamp + " DESC" + (maxCount > 0 ? " LIMIT " + maxCount : string.Empty), r =>
                {
                    var msg = DecodePersistMsg(r);
                    // The status comes from the done flag alone. true maps to Closed, so an
                    // Expired message also reads back as Closed, and false maps to Open.
                    var status = r.GetBoolean(r.GetOrdinal(UserMessageTableHelper.ColnameDone)) ? ValbeZa.Plugins.TelteNor.MessageStatus.Closed : ValbeZa.Plugins.TelteNor.MessageStatus.Open;
                    l.Add(new Pair<ValbeZaMessage, ValbeZa.Plugins.TelteNor.MessageStatus>(msg, status));
                    return true;
                });
                return l;
            }
            finally
            {
                conn.Close();
            }
        }

        #endregion
    }
}
