/*
 * Keeps a local record of which navigation items have been read, and at which version, in a SQL
 * Server Compact file in the plugin's container folder. Each call opens its own connection, runs
 * through Task.Run and disposes the connection when it finishes. Both the write and the read first
 * create the ReadedItems table if it is missing, so either one may run first. Writes bind the item
 * through Dapper, and reads return the rows keyed by item id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using Dapper;

namespace ValbeZa.CoreComponents.AlroniaSpace
{
    internal sealed class AlroniaSpaceStore
    {
        /// <summary>
        /// Immutable pair of an item id and the version recorded when that item was marked read.
        /// </summary>
        internal struct ReadedItem
        {
            readonly string itemId;
            readonly int version;

            public ReadedItem(string itemId, int version)
            {
                this.itemId = itemId;
                this.version = version;
            }

            public string ItemId { get { return this.itemId; } }
            public int Version { get { return this.version; } }
        }

        readonly AlroniaSpace alroniaSpace;
        readonly object syncRoot;

        public AlroniaSpaceStore(AlroniaSpace alroniaSpace)
        {
            this.alroniaSpace = alroniaSpace;
        }
        
        private IDbConnection OpenConnection()
        {
            // The database file is agenaspace.sdf inside the folder returned by
            // GetPluginContainerFolder.
            var connection = new System.Data.SqlServerCe.SqlCeConnection(@"Data Source = " + alroniaSpace.GetPluginContainerFolder() + "\\agenaspace.sdf");

            // Returned already open; the caller owns the connection and disposes it.
            connection.Open();

            return connection;
        }

        public Task MarkItemAsReadedAsync(AlroniaSpaceNavigationToolbarItemConfiguration item)
        {
            return Task.Run(() =>
            {
                using (var connection = OpenConnection())
                {
                    const string sql = @"
create table if not exists ReadedItems (ItemId nvarchar(256) primary key, Version int not null);
insert or replace into ReadedItems (ItemId, Version) values (@Id, @Version)";

                    // Dapper fills @Id and @Version from item properties of those names. Insert or
                    // replace keeps one row per ItemId: marking "a" at version 2 after version 1
                    // leaves the single row a/2.
                    connection.Execute(sql, item);
                }
            });
        }

        public Task<Dictionary<string, ReadedItem>> GetReadedItemsAsync()
        {
            return Task.Run(() => this.ReadItems());
        }

        private Dictionary<string, ReadedItem> ReadItems()
        {
            using (var connection = OpenConnection())
            {
                const string sql = @"create table if not exists ReadedItems (ItemId nvarchar(256) primary key, Version int not null);
select ItemId, Version from ReadedItems";

                // Each column is looked up by name, so the result does not depend on column order.
                Func<DbDataReader, ReadedItem> readItem = r => new ReadedItem(r.GetString(r.GetOrdinal("ItemId")), r.GetInt32(r.GetOrdinal("Version")));

                using (var command = (DbCommand)connection.CreateCommand())
                {
                    command.CommandText = sql;

                    using (var reader = command.ExecuteReader())
                    {
                        var items = new List<ReadedItem>();
                        while (reader.Read())
                        {
                            items.Add(readItem(reader));
                        }

                        // ItemId is the table's primary key, so keys are unique and ToDictionary
                        // does not meet duplicates; an empty table gives an empty dictionary.
                        return items.ToDictionary(i => i.ItemId);
                    }
                }
            }
        }
        
    }
}
