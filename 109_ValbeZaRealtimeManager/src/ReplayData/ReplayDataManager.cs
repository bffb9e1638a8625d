using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// Records the Level 1 quotes of a list of instruments into a replay database (one file a
    /// recording, through ReplayDataManagerSaver) and plays recordings back through the replay
    /// datafeed, which the realtime manager connects like any other datafeed.
    /// </summary>
    internal sealed partial class ReplayDataManager : IReplayDataManager
    {
        /// <summary>Instruments of each recording, by its database file.</summary>
        private static readonly Dictionary<string, List<Instrument>> InstrumentsByStorage = new Dictionary<string, List<Instrument>>();

        private readonly RealtimeManager _realtimeManager;
        private readonly ReplayDataManagerSaver _saver;
        private readonly ReplayDataDatafeedManager _datafeedManager;
        private readonly System.ComponentModel.BindingList<ReplayDataItem> _items = new System.ComponentModel.BindingList<ReplayDataItem>();
        private readonly object _sync = new object();

        /// <summary>Internal instrument ids of the recording being written or played.</summary>
        private Dictionary<IInstrument, int> _instrument2Id = new Dictionary<IInstrument, int>();

        private ReplayDataItem _recordingItem;
        private SqlCeConnection _recordingConnection;
        private SqlCeCommand _recordingCommand;

        public ReplayDataManager(RealtimeManager realtimeManager)
        {
            _realtimeManager = realtimeManager;
            Core = realtimeManager.Core;
            _saver = new ReplayDataManagerSaver(this);
            _datafeedManager = new ReplayDataDatafeedManager(this, _saver);
            _datafeedManager.Init(Core);
        }

        public ICore Core { get; }

        internal RealtimeManager RealtimeManager => _realtimeManager;

        /// <summary>True while a recording is played back.</summary>
        public bool Replaying => _items.Any(i => i.State == ReplayDataState.Replaying || i.State == ReplayDataState.Paused);

        public IEnumerable<IReplayDataItem> ReplayDataStoredItems
        {
            get { lock (_sync) return _items.ToList(); }
        }

        public IReplayDatafeedManager ReplayDatafeedManager => _datafeedManager;

        public bool IsRecordingMode => _recordingItem != null;

        public event EventHandler<ReplaingItemChangedEventArgs> ReplayDataItemAdded;
        public event EventHandler<ReplaingItemChangedEventArgs> ReplayDataItemChanged;
        public event EventHandler<ReplaingItemChangedEventArgs> ReplayDataItemRemoved;
        public event EventHandler<ReplayDataConnectedEventArgs> ReplayDataConnected;

        #region Recording

        /// <summary>
        /// Creates the recording's database and writes every Level 1 quote of the instruments into it
        /// until StopRecording.
        /// </summary>
        public void StartRecording(string instrumentListName, IList<Instrument> instruments)
        {
            if (IsRecordingMode)
                throw new InvalidOperationException("A recording is already running.");

            var item = new ReplayDataItem(this)
            {
                Id = Guid.NewGuid(),
                Name = instrumentListName,
                State = ReplayDataState.Recording,
                TimeFrom = DateTime.Now,
                ReplaySpeed = 1,
            };
            Dictionary<IInstrument, int> instrument2Id;
            item.DbName = _saver.CreateDbForReplayData(item, instruments.Cast<IInstrument>().ToList(), out instrument2Id);
            item.ReplayStart = item.TimeFrom;
            lock (InstrumentsByStorage)
                InstrumentsByStorage[item.DbName] = instruments.ToList();

            _instrument2Id = instrument2Id;
            _recordingConnection = _saver.CreateConnection4QuotesForWrite(item.DbName);
            _saver.CreateCommand4Quotes(_recordingConnection, out _recordingCommand);
            _recordingItem = item;
            lock (_sync)
                _items.Add(item);

            foreach (var instrument in instruments)
                _realtimeManager.SubscribeLevel1(instrument, OnRecordQuote);
            ReplayDataItemAdded?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        private void OnRecordQuote(Level1Quote quote)
        {
            lock (_sync)
            {
                int instId;
                if (_recordingItem == null || !_instrument2Id.TryGetValue(quote.Instrument, out instId))
                    return;
                _saver.AddQuotes2ReplayStore(_recordingCommand, new List<Quote4Save> { new Quote4Save(quote, instId) });
                // A replay starts by default at the first recorded quote.
                if (_recordingItem.TimeTo == default(DateTime))
                    _recordingItem.ReplayStart = quote.Timestamp;
                if (quote.Timestamp > _recordingItem.TimeTo)
                    _recordingItem.TimeTo = quote.Timestamp;
            }
        }

        public void StopRecording(IReplayDataItem dataItem)
        {
            var item = _recordingItem;
            if (item == null || !item.Equals(dataItem))
                return;

            foreach (var instrument in InstrumentsByStorage[item.DbName])
                _realtimeManager.UnsubscribeLevel1(instrument, OnRecordQuote);
            lock (_sync)
            {
                _saver.DisposeConnectionAndCommand(_recordingConnection, _recordingCommand);
                _recordingConnection = null;
                _recordingCommand = null;
                _recordingItem = null;
                item.State = ReplayDataState.Finished;
            }
            ReplayDataManagerSaver.CheckAskBidAvailability(item);
            ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        public bool IsSave2StopRecording(IReplayDataItem dataItem)
        {
            return _recordingItem != null && _recordingItem.Equals(dataItem);
        }

        /// <summary>
        /// Recording history downloaded from a datafeed needs the tick history import, which stands
        /// nowhere in this build.
        /// </summary>
        public void DownloadReplayData(string selectedInstrumentListName, IList<Instrument> selectedInstrumentList, DateTime startDateTime, DateTime endDateTime)
        {
            throw new NotSupportedException("Downloading replay data is not available: record quotes instead.");
        }

        public DatafeedTicksCollections GetDatafeedTicks(IEnumerable<Instrument> instruments)
        {
            return new DatafeedTicksCollections();
        }

        #endregion

        #region Items

        public void Remove(IReplayDataItem dataItem)
        {
            var item = dataItem as ReplayDataItem;
            if (item == null || IsSave2StopRecording(item))
                return;
            Stop(item);
            lock (_sync)
                _items.Remove(item);
            File.Delete(item.DbName);
            File.Delete(item.DbName + ".com");
            ReplayDataItemRemoved?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        public void ReloadData()
        {
            foreach (var item in ReplayDataStoredItems)
                ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        internal static IEnumerable<Instrument> GetInstrumentsByReplayStorage(string dbName)
        {
            List<Instrument> instruments;
            lock (InstrumentsByStorage)
                return dbName != null && InstrumentsByStorage.TryGetValue(dbName, out instruments) ? instruments : Enumerable.Empty<Instrument>();
        }

        internal IInstrument GetInstrumentFromInternalId(int internalId)
        {
            return _instrument2Id.FirstOrDefault(p => p.Value == internalId).Key;
        }

        internal IEnumerable<IInstrument> GetInstrumentFromSymbol(IInstrument instrument)
        {
            return _instrument2Id.Keys.Where(i => i.Symbol == instrument.Symbol);
        }

        internal int LookupInternalIdFromInstrument(IInstrument instrument)
        {
            return _instrument2Id[instrument];
        }

        /// <summary>
        /// Internal ids of a recording's instruments: their places in its instrument list.
        /// </summary>
        internal Dictionary<int, IInstrument> GetInstrumentIds(IReplayDataItem item)
        {
            var instruments = GetInstrumentsByReplayStorage(item.DbName).ToList();
            return Enumerable.Range(0, instruments.Count).ToDictionary(i => i, i => (IInstrument)instruments[i]);
        }

        #endregion

        #region Playback

        /// <summary>
        /// Connects the replay datafeed through the realtime manager and plays the recording from its
        /// replay start.
        /// </summary>
        public void Start(IReplayDataItem dataItem)
        {
            var item = (ReplayDataItem)dataItem;
            if (Replaying || IsSave2StopRecording(item))
                throw new InvalidOperationException("A replay or this recording is running.");

            var connection = _datafeedManager.GetAccountConnectionInst();
            if (!_realtimeManager.IsAccountConnectionConnected(connection))
                _realtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

            item.State = ReplayDataState.Replaying;
            _datafeedManager.GetDatafeed().Connect(item);
            RealtimeDatafeedConnected = true;
            ReplayDataConnected?.Invoke(this, new ReplayDataConnectedEventArgs(item, new HashSet<IInstrument>(item.Instruments), true));
            ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        public void Resume(IReplayDataItem dataItem)
        {
            _datafeedManager.GetDatafeed()?.Resume(dataItem);
            SetState(dataItem, ReplayDataState.Replaying);
        }

        public void Pause(IReplayDataItem dataItem)
        {
            _datafeedManager.GetDatafeed()?.Pause(dataItem);
            SetState(dataItem, ReplayDataState.Paused);
        }

        public void Stop(IReplayDataItem dataItem)
        {
            var item = (ReplayDataItem)dataItem;
            if (item.State != ReplayDataState.Replaying && item.State != ReplayDataState.Paused)
                return;
            _datafeedManager.GetDatafeed()?.Disconnect(item);
        }

        public void ChangeReplaySpeed(IReplayDataItem dataItem, int speed)
        {
            ((ReplayDataItem)dataItem).ReplaySpeed = speed;
            _datafeedManager.GetDatafeed()?.SetReplayDataSpeed(dataItem, speed);
            ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(dataItem));
        }

        /// <summary>
        /// Called by the replay datafeed when the playback ended (stopped or at the recording's end).
        /// </summary>
        internal void OnReplayFinished(ReplayDataItem item)
        {
            item.State = ReplayDataState.Finished;
            ReplayDataConnected?.Invoke(this, new ReplayDataConnectedEventArgs(item, new HashSet<IInstrument>(item.Instruments), false));
            ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(item));
        }

        /// <summary>
        /// Whether the instrument's prices come from a replay that is played or paused.
        /// </summary>
        internal bool IsReplayed(IInstrument instrument)
        {
            lock (_sync)
                return _items.Any(i => (i.State == ReplayDataState.Replaying || i.State == ReplayDataState.Paused) && i.Instruments.Any(x => x.Equals(instrument)));
        }

        private void SetState(IReplayDataItem dataItem, ReplayDataState state)
        {
            ((ReplayDataItem)dataItem).State = state;
            ReplayDataItemChanged?.Invoke(this, new ReplaingItemChangedEventArgs(dataItem));
        }

        #endregion
    }
}
