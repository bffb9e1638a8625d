using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// What the record manager window asks of the replay data manager: its recordings as a bindable
    /// list, the recording it works on (the replaying item), the storage of the recordings, and the
    /// bar cache edit it remembers between two commands.
    /// </summary>
    internal sealed partial class ReplayDataManager : IListSource
    {
        private readonly ManualResetEventSlim _datafeedConnected = new ManualResetEventSlim();
        private IReplayDataItem _replayingItem;

        /// <summary>The recording that the window's commands work on.</summary>
        public IReplayDataItem ReplayingItem
        {
            get { return _replayingItem; }
            set
            {
                _replayingItem = value;
                ReplaingItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(value));
            }
        }

        /// <summary>Raised when another recording becomes the replaying item.</summary>
        public event EventHandler<ReplaingItemChangedEventArgs> ReplaingItemChanged;

        /// <summary>Raised when a recording changes its state (recorded, replayed, paused, finished).</summary>
        public event EventHandler<ReplaingItemChangedEventArgs> ReplaingItemStateChnaged
        {
            add { ReplayDataItemChanged += value; }
            remove { ReplayDataItemChanged -= value; }
        }

        /// <summary>Set once the replay datafeed reports a replay connected.</summary>
        public bool RealtimeDatafeedConnected
        {
            get { return _datafeedConnected.IsSet; }
            set
            {
                if (value)
                    _datafeedConnected.Set();
                else
                    _datafeedConnected.Reset();
            }
        }

        /// <summary>The folder that holds the recordings' databases.</summary>
        public string ReplayDataStorage
        {
            get
            {
                Directory.CreateDirectory(ValbeZa.Plugins.Core.ReplayDataFolder);
                return ValbeZa.Plugins.Core.ReplayDataFolder;
            }
        }

        #region Bar cache edit

        public string EditReplayItemKBC_DBName { get; set; }

        public DateTime EditReplayItemKBC_LastBar { get; set; }

        public SynchRecordCollection EditReplayItemKBC_Instruments { get; set; }

        #endregion

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            return _items;
        }

        public void StopReplaying()
        {
            foreach (var item in ReplayDataStoredItems.Where(i => i.State == ReplayDataState.Replaying || i.State == ReplayDataState.Paused))
                Stop(item);
        }

        public void RemoveReplayingItem(IReplayDataItem dataItem)
        {
            Remove(dataItem);
            if (Equals(dataItem, _replayingItem))
                _replayingItem = null;
        }

        /// <summary>
        /// Plays the recording stored in the database file.
        /// </summary>
        public void StartReplaying(string dbFileName)
        {
            var item = FindByStorage(dbFileName);
            if (item == null)
                throw new StoreNotFoundException();
            ReplayingItem = item;
            Start(item);
        }

        public bool WaitForDatafeedConnected(TimeSpan timeout)
        {
            return _datafeedConnected.Wait(timeout);
        }

        /// <summary>
        /// Makes the recording in the database file the replaying item; a recording of an earlier
        /// session is listed first.
        /// </summary>
        public void SetActualStorage(string dbFileName)
        {
            if (!File.Exists(dbFileName))
                throw new StoreNotFoundException();
            var item = FindByStorage(dbFileName);
            if (item == null)
            {
                item = ReadStoredItem(dbFileName);
                lock (_sync)
                    _items.Add(item);
                ReplayDataItemAdded?.Invoke(this, new ReplaingItemChangedEventArgs(item));
            }
            ReplayingItem = item;
        }

        /// <summary>
        /// The path in the replay storage of a database file name.
        /// </summary>
        public string SwitchActualStorageNameToStorageName(string diskFileName)
        {
            return Path.Combine(ReplayDataStorage, Path.GetFileName(diskFileName));
        }

        /// <summary>
        /// Reads the recorded time range of a listed recording from its database again.
        /// </summary>
        public void UpdateStoredItem(string dbFileName)
        {
            var item = FindByStorage(dbFileName);
            if (item == null || IsSave2StopRecording(item) || !File.Exists(item.DbName))
                return;
            var stored = ReadStoredItem(item.DbName);
            if (stored.TimeTo > item.TimeTo)
                item.TimeTo = stored.TimeTo;
            ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        private ReplayDataItem FindByStorage(string dbFileName)
        {
            var file = Path.GetFileName(dbFileName);
            lock (_sync)
                return _items.FirstOrDefault(i => string.Equals(Path.GetFileName(i.DbName), file, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A recording of the storage, from its file name (ValbeZa.ReplayData.date.name.id.sdf) and
        /// the time range of its quotes.
        /// </summary>
        private ReplayDataItem ReadStoredItem(string dbFileName)
        {
            var parts = Path.GetFileNameWithoutExtension(dbFileName).Split('.');
            Guid id;
            DateTime day;
            var item = new ReplayDataItem(this)
            {
                Id = parts.Length > 4 && Guid.TryParse(parts[parts.Length - 1], out id) ? id : Guid.NewGuid(),
                Name = parts.Length > 4 ? string.Join(".", parts, 3, parts.Length - 4) : Path.GetFileNameWithoutExtension(dbFileName),
                DbName = dbFileName,
                State = ReplayDataState.Finished,
                ReplaySpeed = 1,
            };
            item.TimeFrom = parts.Length > 2 && DateTime.TryParse(parts[2], out day) ? day : File.GetCreationTime(dbFileName);
            using (var connection = _saver.CreateConnection4QuotesForRead(dbFileName))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MIN(Timestamp), MAX(Timestamp) FROM Quotes";
                using (var reader = command.ExecuteReader())
                    if (reader.Read() && !reader.IsDBNull(0))
                    {
                        item.TimeFrom = reader.GetDateTime(0);
                        item.TimeTo = reader.GetDateTime(1);
                    }
            }
            item.ReplayStart = item.TimeFrom;
            ReplayDataManagerSaver.CheckAskBidAvailability(item);
            return item;
        }
    }
}
