/*
 * Keeps sharing bookkeeping in a SQLite database: instrument remappings, the trades and orders
 * posted under each source type with their post ids, and the signals already sent. Each database
 * method gets a connection through GetOpenConnection, runs one command and disposes both, so no
 * connection outlives a call. Trades and orders share private helpers that choose the
 * SharedTradeIds or SharedOrderIds table and its TradeId or OrderId column from an isOrders flag.
 * Post ids live in the TYPostId column; single-post and per-source lookups report a missing post
 * as 0.
 */
#region Using directives

using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins.ZendaRia;

using System;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.Generic;


#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.ZendaRia
{
    public sealed class ZendaRiaDataStore
    {
        #region Variables

        private readonly ICore _Core;

        private readonly SingleTaskExecutePattern<bool> _TaskExecutePattern;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZendaRiaDataStore(ICore core)
        {
            this._Core = core;
        }

        #endregion

        #region Remapping

        /// <summary>
        /// Returns new instrument or null if no remapping exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IInstrument GetRemappedInstrument(ISharedInstrTfDepData data)
        {
            // The connection and the command are both disposed by using blocks.
            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand 
            { 
                Connection = connection, 
                CommandText = "SELECT NewInstrName FROM InstrumentRemappings WHERE InstrName = @InstrName AND InstrDataType = @InstrDataType" 
            })
            {
                // The lookup key is the original instrument's name plus data type, the same pair
                // SaveInstrumentRemapping writes.
                cmd.Parameters.AddWithValue("@InstrName", data.Instrument.Name);
                cmd.Parameters.AddWithValue("@InstrDataType", data.Instrument.InstrumentDataType);

                // ExecuteScalar yields null when no row matches, which leads to the null return
                // below.
                string newInstrName = (string)cmd.ExecuteScalar();

                if (newInstrName != null)
                {
                    // The stored value has the form Name(DataType), so splitting on both
                    // parentheses and dropping empty pieces turns X(Y) into X and Y. values[1]
                    // must be a name or number of InstrumentDataTypes or Enum.Parse throws.
                    string[] values = newInstrName.Split(new[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    return InstrumentManager.Instance.GetInstrument(values[0], (InstrumentDataTypes)Enum.Parse(typeof(InstrumentDataTypes), values[1]));
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveInstrumentRemapping(ISharedInstrTfDepData data, IInstrument newInstrument)
        {
            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = "REPLACE INTO InstrumentRemappings VALUES (@InstrName, @InstrDataType, @NewInstrName)"
            })
            {
                cmd.Parameters.AddWithValue("@InstrName", data.Instrument.Name);
                cmd.Parameters.AddWithValue("@InstrDataType", data.Instrument.InstrumentDataType);
                // Stores the target instrument as Name(DataType), the text GetRemappedInstrument
                // splits apart again.
                cmd.Parameters.AddWithValue("@NewInstrName", $"{newInstrument.Name}({newInstrument.InstrumentDataType})");

                // REPLACE INTO removes any row that conflicts on a unique or primary key before
                // inserting, so saving again for the same key can overwrite the earlier mapping.
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Trade and Orders

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, Tuple<long, SharingSourceType>[]> GetSharedTrades(IReadOnlyCollection<int> ids)
        {
            return GetSharedData(false, ids);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<int, Tuple<long, SharingSourceType>[]> GetSharedOrders(IReadOnlyCollection<int> ids)
        {
            return GetSharedData(true, ids);
        }

        /// <summary>
        /// For each id that has at least one stored row, returns an array with one slot per
        /// SharingSourceType value. Slot k holds the post id and source type stored with source
        /// type k, and slots with no row stay null. Ids with no rows are absent from the
        /// dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dictionary<int, Tuple<long, SharingSourceType>[]> GetSharedData(bool isOrders, IReadOnlyCollection<int> ids)
        {
            var result = new Dictionary<int, Tuple<long, SharingSourceType>[]>();

            var tableColumn = isOrders ? "OrderId" : "TradeId";

            // The ids are formatted straight into the IN list, so 3, 7 and 9 become IN (3, 7, 9);
            // only the id, post id and source type columns are read back.
            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = $"SELECT {tableColumn}, InstrName||'('||InstrDataType||')', Price, Quantity, Time, TYPostId, SourceType FROM Shared{tableColumn}s WHERE {tableColumn} IN ({string.Join(", ", ids.Select(x => x.ToString()))})"
            })
            {
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var id = reader.GetInt32(0);

                        if (!result.TryGetValue(id, out Tuple<long, SharingSourceType>[] posts))
                        {
                            // The array length is the count of SharingSourceType values, and the
                            // slot index below is the stored source type number. A stored type
                            // outside 0 to that count minus 1 makes the assignment throw
                            // IndexOutOfRangeException.
                            posts = new Tuple<long, SharingSourceType>[Enum.GetValues(typeof(SharingSourceType)).Length];
                            result[id] = posts;
                        }
                        
                        // A later row with the same id and source type overwrites the earlier
                        // slot.
                        posts[reader.GetInt32(6)] = new Tuple<long, SharingSourceType>(reader.GetInt64(5), (SharingSourceType)reader.GetInt32(6));
                    }
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkTradeAsShared(ISharingSource source, int tradeId, long postId)
        {
            MarkDataAsShared(false, source, tradeId, postId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkOrderAsShared(ISharingSource source, int orderId, long postId)
        {
            MarkDataAsShared(true, source, orderId, postId);
        }

        /// <summary>
        /// Writes one row for the id and source type, holding the post id, the instrument, and the
        /// price type, price, quantity, side and time of the shared object behind the source.
        /// VALUES is positional, so the parameters must follow the table's column order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkDataAsShared(bool isOrders, ISharingSource source, int id, long postId)
        {
            var tableColumn = isOrders ? "OrderId" : "TradeId";

            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = $@"REPLACE INTO Shared{tableColumn}s VALUES(
                                @{tableColumn}, @TYPostId, @SourceType, 
                                @InstrName, @InstrDataType, @PriceType, @Price, @Quantity, @Side, @Time)"
            })
            {
                // The parameter name is built from the column, for example @TradeId for trades.
                cmd.Parameters.AddWithValue("@" + tableColumn, id);
                cmd.Parameters.AddWithValue("@TYPostId", postId);
                cmd.Parameters.AddWithValue("@SourceType", (int)source.Type);

                // The instrument adds its own parameters to the command here; this method does not
                // set @InstrName or @InstrDataType itself.
                source.SharingData.Instrument.WriteToSqlCommand(cmd);

                // Orders read their details from the Order behind UnsafeObject. Trades pick an
                // execution by source type: Open uses the entry, Closed the exit, and every other
                // type the profit-target execution. Each cast throws InvalidCastException if
                // UnsafeObject is not the expected type.
                if (isOrders)
                {
                    var order = (Order)source.SharingData.UnsafeObject;
                    // Price type and price come from the sharing data rather than from the order
                    // or execution, in all three branches.
                    cmd.Parameters.AddWithValue("@PriceType", Order.GetNameForPriceType(source.SharingData.PriceType));
                    cmd.Parameters.AddWithValue("@Price", source.SharingData.Price);
                    cmd.Parameters.AddWithValue("@Quantity", order.Quantity);
                    // Side is stored as 0 for buy and 1 for anything else; time is stored as the
                    // value of its ToBinary call.
                    cmd.Parameters.AddWithValue("@Side", order.BuySell == BuySell.Buy ? 0 : 1);
                    cmd.Parameters.AddWithValue("@Time", order.Time.ToBinary());
                }
                else if (source.Type == SharingSourceType.Open)
                {
                    var trade = (Trade)source.SharingData.UnsafeObject;
                    cmd.Parameters.AddWithValue("@PriceType", Order.GetNameForPriceType(source.SharingData.PriceType));
                    cmd.Parameters.AddWithValue("@Price", source.SharingData.Price);
                    cmd.Parameters.AddWithValue("@Quantity", trade.Entry.Quantity);
                    cmd.Parameters.AddWithValue("@Side", trade.Entry.BuySell == BuySell.Buy ? 0 : 1);
                    cmd.Parameters.AddWithValue("@Time", trade.Entry.Time.ToBinary());
                }
                else
                {
                    var trade = (Trade)source.SharingData.UnsafeObject;
                    var execution = source.Type == SharingSourceType.Closed ? trade.Exit : trade.ProfitTargetExecution;

                    cmd.Parameters.AddWithValue("@PriceType", Order.GetNameForPriceType(source.SharingData.PriceType));
                    cmd.Parameters.AddWithValue("@Price", source.SharingData.Price);
                    cmd.Parameters.AddWithValue("@Quantity", execution.Quantity);
                    cmd.Parameters.AddWithValue("@Side", execution.BuySell == BuySell.Buy ? 0 : 1);
                    cmd.Parameters.AddWithValue("@Time", execution.Time.ToBinary());
                }

                cmd.ExecuteNonQuery();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetSharedTradePostId(int tradeId, ISharingSource source)
        {
            return GetSharedDataPostId(false, tradeId, source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetSharedOrderPostId(int orderId, ISharingSource source)
        {
            return GetSharedDataPostId(true, orderId, source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private long GetSharedDataPostId(bool isOrders, int id, ISharingSource source)
        {
            var tableColumn = isOrders ? "OrderId" : "TradeId";

            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = $"SELECT TYPostId FROM Shared{tableColumn}s WHERE {tableColumn} = @{tableColumn} AND SourceType = @SourceType"
            })
            {
                cmd.Parameters.AddWithValue($"@{tableColumn}", id);
                cmd.Parameters.AddWithValue($"@SourceType", (int)source.Type);

                // ExecuteScalar returns null when no row matches, which becomes 0; a found value
                // is unboxed directly as long.
                object result = cmd.ExecuteScalar();

                return result != null ? (long)result : 0;
            }
        }

        /// <summary>
        /// Returns post ids in source type order (Open, Entry, Closed, ProfitTarget)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<long> GetSharedTradePostsId(int tradeId)
        {
            // Projects the four PostSource entries to their post ids, so a source type with no
            // stored post appears as 0.
            return GetPostWithSourceId(false, tradeId).Select(x => x.PostId).ToList();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<long> GetSharedOrderPostsId(int orderId)
        {
            return GetPostWithSourceId(true, orderId).Select(x => x.PostId).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<PostSource> GetTradePostIdWithSourceId(int id)
        {
            return GetPostWithSourceId(false, id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<PostSource> GetPostWithSourceId(bool isOrders, int id)
        {
            var tableColumn = isOrders ? "OrderId" : "TradeId";

            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = $"SELECT TYPostId, SourceType FROM Shared{tableColumn}s WHERE {tableColumn} = @{tableColumn}"
            })
            {
                cmd.Parameters.AddWithValue($"@{tableColumn}", id);

                // Every source type starts with post id 0, so the result always has four entries
                // in the order Open, Entry, Closed, ProfitTarget, even when the query finds
                // nothing.
                var openPost = new PostSource(0, (int) SharingSourceType.Open);
                var entryPost = new PostSource(0, (int)SharingSourceType.Entry);
                var closedPost = new PostSource(0, (int)SharingSourceType.Closed);
                var targetPost = new PostSource(0, (int)SharingSourceType.ProfitTarget);

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A row with a source type not listed here is ignored, and when two rows
                        // share a type the one read last wins. Stored rows of only (55, Closed)
                        // give posts 0, 0, 55, 0.
                        switch (reader.GetInt64(1))
                        {
                            case (int)SharingSourceType.Open:     openPost = new PostSource(reader.GetInt64(0), reader.GetInt64(1)); break;
                            case (int)SharingSourceType.Entry:    entryPost = new PostSource(reader.GetInt64(0), reader.GetInt64(1)); break;
                            case (int)SharingSourceType.Closed:   closedPost = new PostSource(reader.GetInt64(0), reader.GetInt64(1)); break;
                            case (int)SharingSourceType.ProfitTarget:  targetPost = new PostSource(reader.GetInt64(0), reader.GetInt64(1)); break;
                        }
                    }
                }
                
                return new List<PostSource>() { openPost, entryPost, closedPost, targetPost };
            }
        }

        #endregion

        #region Signals

        /// <summary>
        /// Returns true if signals can be sent at this moment (meaning there is no Strategy in waiting mode waiting for bars to side)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task<bool> CanSendSignalsAsync()
        {
            return _TaskExecutePattern.ExecuteAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSignalSent(ISharingSource source, ISharedSignal signal)
        {
            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = "SELECT 0 FROM SentSignals WHERE Token = @Token AND TriggerTime = @TriggerTime AND SourceType = @SourceType"
            })
            {
                cmd.Parameters.AddWithValue("@Token", signal.Token);
                cmd.Parameters.AddWithValue("@TriggerTime", signal.TriggerTime);
                cmd.Parameters.AddWithValue("@SourceType", (int)source.Type);

                // The selected value does not matter; HasRows alone shows whether a row with this
                // token, trigger time and source type exists.
                using (var reader = cmd.ExecuteReader())
                    return reader.HasRows;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkSignalAsSent(ISharingSource source, ISharedSignal signal)
        {
            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = "REPLACE INTO SentSignals VALUES(@Token, @TriggerTime, @SourceType)"
            })
            {
                cmd.Parameters.AddWithValue("@Token", signal.Token);
                cmd.Parameters.AddWithValue("@TriggerTime", signal.TriggerTime);
                cmd.Parameters.AddWithValue("@SourceType", (int)source.Type);

                // Stores exactly the three values IsSignalSent matches on, so that check finds the
                // signal afterwards.
                cmd.ExecuteNonQuery();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearOldSignals()
        {
            // Deletes every row of SentSignals with no age condition, so afterwards IsSignalSent
            // reports every signal as not sent.
            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand {Connection = connection, CommandText = "DELETE FROM SentSignals"})
                cmd.ExecuteNonQuery();
        }
        #endregion

        #region Utils

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDbConnection GetOpenConnection()
        {
            // Gets a connection from the database manager's provider and opens it. Each caller
            // owns it, disposes it in a using block, and casts it to SQLiteConnection, which
            // throws InvalidCastException if the provider returns another connection type.
            var connection = DatabaseManager.DbProvider.GetConnection();
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Returns entry, open or exit id of order/trade, depending on isOrders flag
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<int> GetOrdersIdByPostId(long postId)
        {
            return GetDataIdByPostId(true, postId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<int> GetTradesIdByPostId(long postId)
        {
            return GetDataIdByPostId(false, postId);
        }

        /// <summary>
        /// Being an iterator, it opens nothing until enumeration starts. The connection stays open
        /// until enumeration finishes or the enumerator is disposed, and enumerating the result
        /// twice runs the query twice. One id is yielded for each matching row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<int> GetDataIdByPostId(bool isOrders, long postId)
        {
            var tableColumn = isOrders ? "OrderId" : "TradeId";

            using (var connection = (SQLiteConnection)GetOpenConnection())
            using (var cmd = new SQLiteCommand
            {
                Connection = connection,
                CommandText = $"SELECT {tableColumn} FROM Shared{tableColumn}s WHERE TYPostId = @TYPostId"
            })
            {
                cmd.Parameters.AddWithValue($"@TYPostId", postId);

                using(var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        yield return reader.GetInt32(0);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task<bool> IsExecuting()
        {
            // Wraps CheckWaiting's result in an already completed task.
            return Task.FromResult(CheckWaiting());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckWaiting()
        {
            return false;
        }
        #endregion
    }
}
