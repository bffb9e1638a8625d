using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.InstrumentManager.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Utils;
using ValbeZa.Servers;
using ValbeZa.Servers.Instruments;
using ValbeZa.SupportingClasses;
using ValbeZa.UserControls;
using Instrument = ValbeZa.Plugins.Instrument;
using InstrumentsList = ValbeZa.Plugins.InstrumentsList;

namespace ValbeZa.InstrumentManager
{
    /// <summary>
    /// The instrument manager plug-in: the instruments, their datafeed symbols and the instrument lists of the
    /// local instrument database (Instruments.sdf in the data directory), kept in memory while the program runs.
    /// Instruments come from the server per datafeed, from a file (CtlInstrumentImport) or from the user.
    /// </summary>
    public class InstrumentManager : PluginBaseImpl, IInstrumentManager
    {
        public static readonly Guid PluginId = new Guid("6C1F0B52-7A44-4E0B-9D0F-114A11E0B114");

        private const string FutureMonthCodes = "FGHJKMNQUVXZ";

        private readonly object _sync = new object();
        private readonly Dictionary<int, Instrument> _instruments = new Dictionary<int, Instrument>();
        private readonly Dictionary<string, InstrumentsList> _lists = new Dictionary<string, InstrumentsList>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Datafeed id and the datafeed's symbol to the instrument id.
        /// </summary>
        private readonly Dictionary<Tuple<Guid, string>, int> _mappings = new Dictionary<Tuple<Guid, string>, int>();
        private Instrument _emptyInstrument;
        private FuturesCalendarFeature _futuresCalendar;
        private FuturesRolloverFeature _futuresRollover;

        public static InstrumentManager Manager { get; private set; }

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "Instrument Manager"; }
        }

        public override string Description
        {
            get { return Resources.Instruments; }
        }

        public IOptionsManager OptionsManager { get; private set; }

        /// <summary>
        /// This year's expiries of each future that has an expiry, by its expiry rule: monthly or
        /// weekly on the weekday and time of its expiry, or its one expiry when set by hand.
        /// </summary>
        public FuturesExpiries FuturesExpiries
        {
            get
            {
                var year = DateTime.Today.Year;
                var result = new FuturesExpiries();
                foreach (var future in GetInstruments(InstrumentType.Future).Where(i => i.Expiry != default(DateTime)))
                {
                    var calendar = future.Calendar;
                    IEnumerable<DateTime> dates;
                    if (future.ExpiryMode == InstrumentExpiryMode.Manually)
                        dates = new[] { future.Expiry };
                    else if (future.ExpiryMode == InstrumentExpiryMode.Week)
                        dates = Enumerable.Range(0, 53).Select(w => calendar.GetExpiry(year, 1, 1).AddDays(7 * w)).Where(d => d.Year == year);
                    else
                        dates = Enumerable.Range(1, 12).Select(m => calendar.GetExpiry(year, m, future.Expiry.Day));
                    result.Add(new FutureExpiries(future, future.Symbol,
                        dates.Select(d => new FutureExpiry(new DateTime(d.Year, d.Month, 1), d)).ToList().AsReadOnly()));
                }
                return result;
            }
        }

        public bool IsConversion { get; private set; }

        /// <summary>
        /// When the instruments or lists were last changed (UTC); cached instrument data older than it has expired.
        /// </summary>
        public DateTime LastUserInstrumentChangeUtc { get; private set; } = DateTime.UtcNow;

        public event EventHandler<InstrumentChangedEventArgs> InstrumentSaved;
        public event EventHandler<InstrumentsListEventArgs> InstrumentsListChanged;
        public event EventHandler<SelectInstrumentEventArgs> InstrumentSelected;

        public override void Init(ICore core)
        {
            base.Init(core);
            Manager = this;
            _futuresCalendar = new FuturesCalendarFeature(core);
            _futuresRollover = new FuturesRolloverFeature(core);
            core.FeatureManager?.RegisterFeature(_futuresCalendar);
            core.FeatureManager?.RegisterFeature(_futuresRollover);
            DatabaseSettings.DataDirectory = core.GetDataDirectory();
            OpenDatabase();
            var optionsManager = new global::ValbeZa.InstrumentManager.OptionsManager.OptionsManager(core, this);
            optionsManager.Init();
            OptionsManager = optionsManager;
        }

        #region Instruments

        public Instrument EmptyInstrument
        {
            get { return _emptyInstrument ?? (_emptyInstrument = new Instrument(Core)); }
        }

        public IInstrument PerformanceInstrument
        {
            get { return EmptyInstrument; }
        }

        public Dictionary<int, Instrument> MasterInstruments
        {
            get { lock (_sync) return _instruments.Values.Where(i => i.InstrumentType != InstrumentType.Option).ToDictionary(i => i.Id); }
        }

        public IEnumerable<IInstrument> Instruments
        {
            get { lock (_sync) return _instruments.Values.Where(i => i.InstrumentType != InstrumentType.Option).ToList(); }
        }

        public IEnumerable<IInstrument> Options
        {
            get { return GetInstruments(InstrumentType.Option); }
        }

        public IEnumerable<IInstrument> UsxInstruments
        {
            get { return GetInstruments(i => ((Instrument)i).NeedDivideDueUsx()); }
        }

        public List<Instrument> GetInstruments(InstrumentType type)
        {
            lock (_sync) return _instruments.Values.Where(i => i.InstrumentType == type).ToList();
        }

        public IEnumerable<IInstrument> GetInstruments(Predicate<IInstrument> predicate)
        {
            lock (_sync) return _instruments.Values.Where(i => predicate(i)).ToList();
        }

        public List<Instrument> GetInstruments(string instrumentListName)
        {
            lock (_sync) return _lists.TryGetValue(instrumentListName, out var list) ? list.ToList() : new List<Instrument>();
        }

        public Instrument GetInstrument(int id)
        {
            lock (_sync) return _instruments.TryGetValue(id, out var instrument) ? instrument : null;
        }

        public Instrument GetInstrument(string symbol)
        {
            lock (_sync) return _instruments.Values.FirstOrDefault(i => string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase));
        }

        public Instrument GetInstrument(string symbol, Guid datafeedId)
        {
            return GetInstrumentCandidates(symbol, datafeedId).FirstOrDefault();
        }

        public Instrument GetInstrument(string symbol, InstrumentType type)
        {
            lock (_sync) return _instruments.Values.FirstOrDefault(i => i.InstrumentType == type && string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase));
        }

        public IInstrument[] GetInstrument(string symbol, InstrumentType instrumentType, Exchanges[] exchanges, Guid datafeedId)
        {
            return GetInstrumentCandidates(symbol, datafeedId)
                .Where(i => i.InstrumentType == instrumentType && (exchanges == null || exchanges.Length == 0 || exchanges.Contains(i.Exchange)))
                .ToArray<IInstrument>();
        }

        public IInstrument[] GetInstrument(string symbol, Exchanges? exchange, Guid datafeedId)
        {
            return GetInstrumentCandidates(symbol, datafeedId).Where(i => exchange == null || i.Exchange == exchange).ToArray<IInstrument>();
        }

        /// <summary>
        /// The datafeed's own symbol first; without a mapping the instruments of that symbol.
        /// </summary>
        public IEnumerable<Instrument> GetInstrumentCandidates(string symbol, Guid datafeedId)
        {
            lock (_sync)
            {
                if (_mappings.TryGetValue(Tuple.Create(datafeedId, symbol), out var id) && _instruments.TryGetValue(id, out var mapped))
                    return new[] { mapped };
                return _instruments.Values.Where(i => string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase)).ToList();
            }
        }

        public Instrument GetInstrumentByName(string name, InstrumentType type)
        {
            lock (_sync) return _instruments.Values.FirstOrDefault(i => i.InstrumentType == type && string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IInstrument GetInstrumentByISIN(string isin)
        {
            lock (_sync) return _instruments.Values.FirstOrDefault(i => !string.IsNullOrEmpty(isin) && string.Equals(i.ISIN, isin, StringComparison.OrdinalIgnoreCase));
        }

        public Instrument GetFuturesInstrument(string symbol)
        {
            return GetInstrument(symbol, InstrumentType.Future);
        }

        public Instrument GetOption(OptionUnderlying underlying)
        {
            lock (_sync)
                return _instruments.Values.FirstOrDefault(i => i.InstrumentType == InstrumentType.Option && i.HasOptionInfo
                    && i.MasterSymbol == underlying.Symbol && i.OptionInfo.Expiry == underlying.Expiry
                    && i.OptionInfo.Strike == underlying.Strike && i.OptionInfo.OptionType == underlying.OptionType);
        }

        public IEnumerable<IInstrument> GetOptions(int masterInstrumentId)
        {
            return GetInstruments(i => i.InstrumentType == InstrumentType.Option && ((Instrument)i).MasterInstrumentId == masterInstrumentId);
        }

        public IEnumerable<IInstrument> GetOptionsSorted(int masterInstrumentId)
        {
            return GetOptions(masterInstrumentId).Cast<Instrument>().OrderBy(i => i.OptionInfo?.Expiry).ThenBy(i => i.OptionInfo?.Strike).ToList();
        }

        public bool IsOptionsAvailable(IInstrument instrument, out IInstrument option)
        {
            option = GetOptions(((Instrument)instrument).Id).FirstOrDefault();
            return option != null;
        }

        /// <summary>
        /// A second instrument of the same symbol and exchange can't be saved.
        /// </summary>
        public void CheckDuplicate(Instrument instrument)
        {
            lock (_sync)
            {
                if (_instruments.Values.Any(i => i.Id != instrument.Id && i.Exchange == instrument.Exchange && i.InstrumentType == instrument.InstrumentType
                                                 && string.Equals(i.Symbol, instrument.Symbol, StringComparison.OrdinalIgnoreCase)))
                    throw new InvalidOperationException(string.Format(Resources.Str_InstrumentEscort_InstrumentSaveDisallowedIsDublicate_Format, instrument.Symbol, instrument.Exchange));
            }
        }

        /// <summary>
        /// Writes the instrument to the database, under a new id when it has none yet, with its datafeed symbols
        /// (its map items), so the datafeeds find it by their own symbols.
        /// </summary>
        public bool SaveInstrument(IInstrument instrument, IInstrument oldInstrument, ChangedInstrumentProperties changedProperties)
        {
            var item = (Instrument)instrument;
            if (string.IsNullOrWhiteSpace(item.Symbol))
                throw new ArgumentException(Resources.Str_InstrumentManager_EmptyInstrumentSymbol);
            CheckDuplicate(item);

            lock (_sync)
            {
                var isNew = item.Id <= 0 || !_instruments.ContainsKey(item.Id);
                if (item.Id <= 0)
                    item.Id = _instruments.Count == 0 ? 1 : _instruments.Keys.Max() + 1;
                if (item.AssignedExchange == Exchanges.Unknown)
                    item.AssignedExchange = item.Exchange;

                Execute(isNew
                        ? "INSERT INTO Instruments (Symbol, Name, InstrumentType, Exchange, Currency, TickSize, PointValue, Margin, Digits, DefaultOrderSize, ExpiryMode, Expiry, MasterSymbol, ISIN, Comment, Id) " +
                          "VALUES (@Symbol, @Name, @InstrumentType, @Exchange, @Currency, @TickSize, @PointValue, @Margin, @Digits, @DefaultOrderSize, @ExpiryMode, @Expiry, @MasterSymbol, @ISIN, @Comment, @Id)"
                        : "UPDATE Instruments SET Symbol = @Symbol, Name = @Name, InstrumentType = @InstrumentType, Exchange = @Exchange, Currency = @Currency, TickSize = @TickSize, " +
                          "PointValue = @PointValue, Margin = @Margin, Digits = @Digits, DefaultOrderSize = @DefaultOrderSize, ExpiryMode = @ExpiryMode, Expiry = @Expiry, " +
                          "MasterSymbol = @MasterSymbol, ISIN = @ISIN, Comment = @Comment WHERE Id = @Id",
                    "@Symbol", item.Symbol, "@Name", item.Name ?? item.Symbol, "@InstrumentType", (int)item.InstrumentType, "@Exchange", (int)item.Exchange,
                    "@Currency", (int)item.Currency, "@TickSize", item.NativeTickSize, "@PointValue", item.PointValue, "@Margin", item.Margin,
                    "@Digits", item.DigitsOverwriteVal, "@DefaultOrderSize", item.DefaultOrderSize, "@ExpiryMode", (int)item.ExpiryMode, "@Expiry", item.Expiry,
                    "@MasterSymbol", item.MasterSymbol, "@ISIN", item.ISIN, "@Comment", item.Comment, "@Id", item.Id);
                _instruments[item.Id] = item;
                foreach (var map in (item.GetMap() ?? Enumerable.Empty<InstrumentMapItem>()).Where(m => !string.IsNullOrEmpty(m.Symbol)).ToList())
                    AddInstrumentMapping(item, map.DatafeedId, map.Symbol);
            }

            LastUserInstrumentChangeUtc = DateTime.UtcNow;
            InstrumentSaved?.Invoke(this, new InstrumentChangedEventArgs(item, oldInstrument, changedProperties));
            return true;
        }

        /// <summary>
        /// Saves the instrument of the symbol and exchange, or returns the one already there.
        /// </summary>
        internal Instrument CreateInstrument(Instrument instrument)
        {
            lock (_sync)
            {
                var existing = _instruments.Values.FirstOrDefault(i => i.Exchange == instrument.Exchange && i.InstrumentType == instrument.InstrumentType
                                                                       && string.Equals(i.Symbol, instrument.Symbol, StringComparison.OrdinalIgnoreCase));
                if (existing != null)
                    return existing;
            }

            SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            return instrument;
        }

        public void AddInstrumentMapping(IInstrument instrument, Guid id, string symbol)
        {
            var instrumentId = ((Instrument)instrument).Id;
            lock (_sync)
            {
                Execute("DELETE FROM InstrumentMappings WHERE InstrumentId = @InstrumentId AND DatafeedId = @DatafeedId", "@InstrumentId", instrumentId, "@DatafeedId", id.ToString());
                Execute("INSERT INTO InstrumentMappings (InstrumentId, DatafeedId, Symbol) VALUES (@InstrumentId, @DatafeedId, @Symbol)",
                    "@InstrumentId", instrumentId, "@DatafeedId", id.ToString(), "@Symbol", symbol);
                foreach (var key in _mappings.Where(m => m.Key.Item1 == id && m.Value == instrumentId).Select(m => m.Key).ToList())
                    _mappings.Remove(key);
                _mappings[Tuple.Create(id, symbol)] = instrumentId;
                PutMapping((Instrument)instrument, id, symbol);
            }
        }

        /// <summary>
        /// Puts a datafeed's symbol on the instrument, so routing by mapping sees it; a new mapping
        /// takes the instrument's own values, as an instrument without mappings gives them.
        /// </summary>
        private static void PutMapping(Instrument instrument, Guid datafeedId, string symbol)
        {
            var item = instrument.GetMapItem(datafeedId);
            if (item != null)
            {
                item.Symbol = symbol;
                return;
            }

            instrument.InsertMapItem(new InstrumentMapItem(datafeedId)
            {
                Symbol = symbol, IsActive = true, Margin = instrument.Margin, PointValue = instrument.PointValue, TickSize = instrument.NativeTickSize,
                StopDistance = 1, MinQuantity = 1, MaxQuantity = 1, QuantityDivider = 1, MinStepQuantity = 1, PriceMultiplier = 1
            });
        }

        public void SearchInstrumentsAsync(string pattern, InstrumentsSearchField field, int maxInstrumentsCount, Action<string, InstrumentsSearchField, List<IInstrument>> callback)
        {
            Task.Run(() => callback(pattern, field, Search(pattern, field, maxInstrumentsCount)));
        }

        public void SearchInstrumentsAsync(IEnumerable<Pair<string, InstrumentsSearchField>> pattern, int maxInstrumentsCount,
            Action<IEnumerable<Pair<string, InstrumentsSearchField>>, List<IInstrument>> callback)
        {
            Task.Run(() => callback(pattern, pattern.SelectMany(p => Search(p.First, p.Second, maxInstrumentsCount)).Distinct().Take(maxInstrumentsCount).ToList()));
        }

        /// <summary>
        /// Instruments whose field starts with the pattern, case-insensitive.
        /// </summary>
        private List<IInstrument> Search(string pattern, InstrumentsSearchField field, int maxInstrumentsCount)
        {
            Func<Instrument, string> value;
            switch (field)
            {
                case InstrumentsSearchField.Name: value = i => i.Name; break;
                case InstrumentsSearchField.Isin: value = i => i.ISIN; break;
                case InstrumentsSearchField.InstrumentType: value = i => i.InstrumentType.ToString(); break;
                case InstrumentsSearchField.Exchanges: value = i => i.Exchange.ToString(); break;
                default: value = i => i.Symbol; break;
            }

            lock (_sync)
                return _instruments.Values.Where(i => (value(i) ?? string.Empty).StartsWith(pattern ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(i => i.Symbol).Take(maxInstrumentsCount).ToList<IInstrument>();
        }

        #endregion

        #region Instrument lists

        public IInstrumentsList GetEmptyInstrumentList()
        {
            return new InstrumentsList();
        }

        public IEnumerable<IInstrumentsList> GetInstrumentLists()
        {
            return GetStaticInstrumentLists();
        }

        public IEnumerable<IInstrumentsList> GetStaticInstrumentLists()
        {
            lock (_sync) return _lists.Values.OrderBy(l => l.Name).ToList();
        }

        /// <summary>
        /// Dynamic lists, lists by broker and screener presets are the server's; the local database holds static lists only.
        /// </summary>
        public IEnumerable<IInstrumentsList> GetDynamicInstrumentLists()
        {
            return Enumerable.Empty<IInstrumentsList>();
        }

        public IEnumerable<IInstrumentsList> GetDynamicInstrumentListsByBroker()
        {
            return Enumerable.Empty<IInstrumentsList>();
        }

        public IEnumerable<IInstrumentsList> GetEODPresetLists()
        {
            return Enumerable.Empty<IInstrumentsList>();
        }

        public bool IsDynamicList(string name)
        {
            return false;
        }

        public bool IsDynamicListByBroker(string name)
        {
            return false;
        }

        public bool IsEODScreenerPreset(string category, string name)
        {
            return false;
        }

        public bool IsEODScreenerPreset(string name)
        {
            return false;
        }

        public List<InstrumentsList> GetInstrumentLists(Instrument instrument, string instrumentListName)
        {
            lock (_sync)
                return _lists.Values.Where(l => l.Contains(instrument) && (instrumentListName == null || string.Equals(l.Name, instrumentListName, StringComparison.OrdinalIgnoreCase))).ToList();
        }

        public IInstrumentsList GetInstrumentsListStatic(string instrumentListName)
        {
            lock (_sync) return _lists.TryGetValue(instrumentListName ?? string.Empty, out var list) ? list : null;
        }

        public IInstrumentsList GetInstrumentsListDynamic(string instrumentListName)
        {
            return null;
        }

        public IInstrumentsList GetInstrumentsListDynamicByBroker(string instrumentListName)
        {
            return null;
        }

        public IInstrumentsList GetInstrumentList(string instrumentListName)
        {
            return GetInstrumentsListStatic(instrumentListName);
        }

        public IInstrumentsList GetInstrumentList(string instrumentListName, bool cached = false)
        {
            return GetInstrumentsListStatic(instrumentListName);
        }

        public bool IsFavoriteList(string instrumentListName)
        {
            return GetInstrumentsListStatic(instrumentListName)?.IsFavorite == true;
        }

        public void SetFavoriteList(string instrumentListName, bool isFavoriteList)
        {
            SaveInstrumentList(instrumentListName, isFavoriteList);
        }

        /// <summary>
        /// A new list named "List N" after the lists there are.
        /// </summary>
        public void CreateNewInstrumentList(IEnumerable<Instrument> instruments)
        {
            string name;
            lock (_sync)
            {
                var n = _lists.Count + 1;
                while (_lists.ContainsKey("List " + n))
                    n++;
                name = "List " + n;
            }

            ReplaceInstrumentList(name, instruments.Cast<IInstrument>());
        }

        public void ReplaceInstrumentList(string instrumentListName, IEnumerable<IInstrument> instrumentList)
        {
            ReplaceInstrumentList(instrumentListName, GetInstrumentsListStatic(instrumentListName)?.CategoryName, instrumentList);
        }

        public void ReplaceInstrumentList(string instrumentListName, string category, IEnumerable<IInstrument> instrumentList)
        {
            if (string.IsNullOrWhiteSpace(instrumentListName))
                throw new ArgumentException(string.Format(Resources.Str_InstrumentManager_ErrorInstrumentListNameIsNullOrWhiteSpace, instrumentListName));

            InstrumentsList list;
            lock (_sync)
            {
                if (!_lists.TryGetValue(instrumentListName, out list))
                {
                    list = new InstrumentsList(instrumentListName) { Id = _lists.Count == 0 ? 1 : _lists.Values.Max(l => l.Id) + 1, IsStatic = true };
                    _lists[instrumentListName] = list;
                }

                list.CategoryName = category;
                list.Clear();
                foreach (var instrument in instrumentList.Cast<Instrument>().Where(i => !list.Contains(i)))
                    list.Add(instrument);
                WriteList(list);
            }

            OnInstrumentsListChanged(list);
        }

        public void SaveInstrumentList(string listName, bool isFavorite)
        {
            var list = (InstrumentsList)GetInstrumentsListStatic(listName);
            if (list == null)
                return;

            lock (_sync)
            {
                list.IsFavorite = isFavorite;
                WriteList(list);
            }

            OnInstrumentsListChanged(list);
        }

        public void RemoveInstrumentList(string listName)
        {
            InstrumentsList list;
            lock (_sync)
            {
                if (!_lists.TryGetValue(listName, out list))
                    return;
                _lists.Remove(listName);
                Execute("DELETE FROM InstrumentListItems WHERE ListId = @ListId", "@ListId", list.Id);
                Execute("DELETE FROM InstrumentLists WHERE Id = @Id", "@Id", list.Id);
            }

            OnInstrumentsListChanged(list);
        }

        public void ClearInstrumentList(string listName)
        {
            ReplaceInstrumentList(listName, Enumerable.Empty<IInstrument>());
        }

        public void AddInstrument2List(IInstrument instrument, string instrumentListName)
        {
            AddInstruments2List(new List<Instrument> { (Instrument)instrument }, instrumentListName);
        }

        public void AddInstruments2List(List<Instrument> instruments, string listName)
        {
            ReplaceInstrumentList(listName, GetInstruments(listName).Concat(instruments).Cast<IInstrument>());
        }

        public void RemoveInstrumentListItem(IInstrument instrument, string instrumentListName)
        {
            ReplaceInstrumentList(instrumentListName, GetInstruments(instrumentListName).Where(i => !i.Equals(instrument)).Cast<IInstrument>());
        }

        public void RemoveInstrumentFromList(string instrumentList, IInstrument instrument)
        {
            RemoveInstrumentListItem(instrument, instrumentList);
        }

        private void OnInstrumentsListChanged(IInstrumentsList list)
        {
            LastUserInstrumentChangeUtc = DateTime.UtcNow;
            InstrumentsListChanged?.Invoke(this, new InstrumentsListEventArgs(list));
        }

        #endregion

        #region Windows

        public IInstrumentListEscort CreateInstrumentListEscort(bool selectionMode)
        {
            return selectionMode ? new InstrumentListEscort() : new InstrumentEscort(this, null, false);
        }

        public IInstrumentListEscort CreateInstrumentListEscort(Instrument instrument, bool selectionMode)
        {
            return new InstrumentEscort(this, instrument, selectionMode);
        }

        public Instrument SelectInstrument()
        {
            using (var escort = new InstrumentEscort(this, null, true))
                return ShowModal(escort, Resources.Str_PleaseSelectAnInstrument) ? escort.SelectedInstrument : null;
        }

        /// <summary>
        /// Selects the instrument in the open instrument windows (the futures calendar follows it).
        /// </summary>
        public void SelectInstrument(Instrument instrument)
        {
            InstrumentSelected?.Invoke(this, new SelectInstrumentEventArgs(instrument));
        }

        public IInstrumentsList SelectInstrumentListLocalOnly()
        {
            return SelectInstrumentList();
        }

        public IInstrumentsList SelectInstrumentList()
        {
            using (var escort = new InstrumentEscort(this, null, true))
                return ShowModal(escort, Resources.Str_InstrumentEscort_StaticListsName) ? escort.SelectedInstrumentList : null;
        }

        private bool ShowModal(AlroniaBaseUserControl control, string title)
        {
            var window = Core.GuiManager?.CreateWindow(control, title, new CreateWindowSettings());
            return window?.ShowModal() == true;
        }

        #endregion

        #region Server

        public void ImportInstruments(IDatafeedManager datafeedManager, bool autoImport = false)
        {
            ImportInstruments(datafeedManager, Enumerable.Empty<string>(), autoImport);
        }

        /// <summary>
        /// Loads the instruments of the datafeed from the instrument server, then the given lists; an
        /// unreachable server is logged.
        /// </summary>
        public void ImportInstruments(IDatafeedManager datafeedManager, IEnumerable<string> instrumenLists, bool autoImport = false)
        {
            IsConversion = true;
            try
            {
                using (var client = ConnectionsEx.CreateInstrumentsClient(Core))
                {
                    var result = client.GetInstruments(Tokens.Single, new InstrumentsSearchParams
                    {
                        DatafeedId = datafeedManager.MappingsId,
                        InstrumentsVersion = ConnectionsEx.GetClientInstrumentsVersion()
                    });
                    foreach (var item in result?.Instruments ?? new List<Servers.Instruments.Instrument>())
                    {
                        var instrument = CreateInstrument(new Instrument(Core)
                        {
                            Symbol = item.Symbol, Name = item.Name, ISIN = item.ISIN, Currency = item.Currency, PointValue = item.PointValue,
                            NativeTickSize = item.TickSize, IsTickSizeFixed = item.IsTickSizeFixed, InstrumentType = item.InstrumentType,
                            Exchange = item.Exchange, Margin = item.Margin, MainSector = item.MainSector, DetailSector = item.DetailSector, ETF = item.Etf,
                            Comment = item.Comment
                        });
                        foreach (var mapping in item.Mappings ?? new List<InstrumentMapping>())
                            AddInstrumentMapping(instrument, mapping.DatafeedId, mapping.Symbol);
                    }

                    var names = instrumenLists.ToList();
                    if (names.Count > 0)
                        foreach (var list in client.GetInstrumentLists(Tokens.Single, names)?.InstrumentsLists ?? new List<Servers.Instruments.InstrumentsList>())
                            ReplaceInstrumentList(list.Name, list.Symbols.Select(s => GetInstrument(s, datafeedManager.MappingsId)).Where(i => i != null));
                }
            }
            catch (Exception e)
            {
                Core.Log?.InfoException(Name, e);
            }
            finally
            {
                IsConversion = false;
            }
        }

        public Task ImportBrokerInstrumentListsAsync(string brokerName)
        {
            return Task.Run(() =>
            {
                var manager = Core.Plugins.OfType<IDatafeedManager>().FirstOrDefault(m => m.Name == brokerName);
                if (manager != null)
                    ImportInstruments(manager, new[] { brokerName });
            });
        }

        public Task SynchronizeInstrumentsDueConfig(IDatafeedManager datafeedManager)
        {
            return SynchronizeInstrumentsDueConfig(new[] { datafeedManager });
        }

        public Task SynchronizeInstrumentsDueConfig(IEnumerable<IDatafeedManager> datafeedManagers)
        {
            return Task.Run(() =>
            {
                foreach (var manager in datafeedManagers.Where(m => m.IsDatafeedProvider))
                    ImportInstruments(manager, true);
            });
        }

        public Task SynchronizeInstrumentsDueDbRevision(IDatafeedManager datafeedManager)
        {
            return SynchronizeInstrumentsDueConfig(datafeedManager);
        }

        public Task SynchronizeInstrumentsDueDbRevision(IList<IDatafeedManager> dfManagers)
        {
            return SynchronizeInstrumentsDueConfig(dfManagers);
        }

        #endregion

        #region Instruments database

        /// <summary>
        /// The instrument tables as a DataSet in XML with its schema.
        /// </summary>
        public void ExportInstrumentsDb(Stream stream)
        {
            var dataSet = new DataSet("Instruments");
            lock (_sync)
                using (var connection = OpenConnection())
                    foreach (var table in new[] { "Instruments", "InstrumentMappings", "InstrumentLists", "InstrumentListItems" })
                        using (var command = new SqlCeCommand { CommandText = "SELECT * FROM " + table, Connection = connection })
                            dataSet.Tables.Add(table).Load(command.ExecuteReader());
            dataSet.WriteXml(stream, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Adds the instruments of an exported database that aren't here and replaces the lists of the same
        /// names, as the interface describes.
        /// </summary>
        public void ImportInstrumentsDb(Stream stream, Control parent, IProgressService progressService)
        {
            var dataSet = new DataSet();
            dataSet.ReadXml(stream);
            var instruments = dataSet.Tables["Instruments"];
            var ids = new Dictionary<long, Instrument>();
            if (progressService != null)
            {
                progressService.Name = string.Format(Resources.Str_DbImportProvider_ReportProgress_ProgressTitleFormat, "Instruments");
                progressService.Maximum = instruments?.Rows.Count ?? 0;
                progressService.Show();
            }

            foreach (DataRow row in instruments?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                if (progressService != null)
                    progressService.Current++;
                var imported = ReadInstrument(name => row.Table.Columns.Contains(name) ? row[name] : null);
                var id = imported.Id;
                imported.Id = 0;
                ids[id] = CreateInstrument(imported);
            }

            var items = dataSet.Tables["InstrumentListItems"];
            foreach (DataRow list in dataSet.Tables["InstrumentLists"]?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
                ReplaceInstrumentList(Convert.ToString(list["Name"]), list.Table.Columns.Contains("CategoryName") ? list["CategoryName"] as string : null,
                    (items?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
                        .Where(r => Convert.ToInt64(r["ListId"]) == Convert.ToInt64(list["Id"]) && ids.ContainsKey(Convert.ToInt64(r["InstrumentId"])))
                        .OrderBy(r => Convert.ToInt32(r["Position"]))
                        .Select(r => (IInstrument)ids[Convert.ToInt64(r["InstrumentId"])]));
            progressService?.Close();
        }

        private void OpenDatabase()
        {
            var isNew = !File.Exists(DatabaseSettings.DatabasePath);
            if (isNew)
                new SqlCeEngine(DatabaseSettings.GetDatabaseConnectionString()).CreateDatabase();

            lock (_sync)
                using (var connection = OpenConnection())
                {
                    if (isNew)
                        foreach (var sql in new[]
                                 {
                                     "CREATE TABLE Instruments (Id int PRIMARY KEY, Symbol nvarchar(100) NOT NULL, Name nvarchar(200), InstrumentType int, Exchange int, Currency int, " +
                                     "TickSize float, PointValue float, Margin float, Digits int, DefaultOrderSize int, ExpiryMode int, Expiry datetime, MasterSymbol nvarchar(100), " +
                                     "ISIN nvarchar(20), Comment nvarchar(400))",
                                     "CREATE TABLE InstrumentMappings (InstrumentId int NOT NULL, DatafeedId nvarchar(40) NOT NULL, Symbol nvarchar(100) NOT NULL)",
                                     "CREATE TABLE InstrumentLists (Id int PRIMARY KEY, Name nvarchar(200) NOT NULL, CategoryName nvarchar(200), IsFavorite bit)",
                                     "CREATE TABLE InstrumentListItems (ListId int NOT NULL, InstrumentId int NOT NULL, Position int NOT NULL)"
                                 })
                            using (var command = new SqlCeCommand { CommandText = sql, Connection = connection })
                                command.ExecuteNonQuery();

                    using (var command = new SqlCeCommand { CommandText = "SELECT * FROM Instruments", Connection = connection })
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            var instrument = ReadInstrument(name => reader[name]);
                            _instruments[instrument.Id] = instrument;
                        }

                    using (var command = new SqlCeCommand { CommandText = "SELECT InstrumentId, DatafeedId, Symbol FROM InstrumentMappings", Connection = connection })
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            _mappings[Tuple.Create(Guid.Parse(reader.GetString(1)), reader.GetString(2))] = reader.GetInt32(0);
                            if (_instruments.TryGetValue(reader.GetInt32(0), out var mapped))
                                PutMapping(mapped, Guid.Parse(reader.GetString(1)), reader.GetString(2));
                        }

                    using (var command = new SqlCeCommand { CommandText = "SELECT Id, Name, CategoryName, IsFavorite FROM InstrumentLists", Connection = connection })
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            var list = new InstrumentsList(reader.GetString(1))
                            {
                                Id = reader.GetInt32(0), CategoryName = reader[2] as string, IsFavorite = reader[3] != DBNull.Value && Convert.ToBoolean(reader[3]), IsStatic = true
                            };
                            _lists[list.Name] = list;
                        }

                    using (var command = new SqlCeCommand { CommandText = "SELECT ListId, InstrumentId FROM InstrumentListItems ORDER BY ListId, Position", Connection = connection })
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            var list = _lists.Values.FirstOrDefault(l => l.Id == reader.GetInt32(0));
                            if (list != null && _instruments.TryGetValue(reader.GetInt32(1), out var instrument))
                                list.Add(instrument);
                        }
                }
        }

        private Instrument ReadInstrument(Func<string, object> field)
        {
            T Value<T>(string name, T defaultValue)
            {
                var value = field(name);
                return value == null || value == DBNull.Value ? defaultValue : (T)Convert.ChangeType(value, typeof(T));
            }

            var instrument = new Instrument(Core)
            {
                Id = Value("Id", 0),
                Symbol = Value<string>("Symbol", null),
                Name = Value<string>("Name", null),
                InstrumentType = (InstrumentType)Value("InstrumentType", 0),
                Exchange = (Exchanges)Value("Exchange", 0),
                Currency = (Currencies)Value("Currency", 0),
                NativeTickSize = Value("TickSize", 0d),
                PointValue = Value("PointValue", 0d),
                Margin = Value("Margin", 0d),
                DigitsOverwriteVal = Value("Digits", -1),
                DefaultOrderSize = Value("DefaultOrderSize", 0),
                ExpiryMode = (InstrumentExpiryMode)Value("ExpiryMode", 0),
                Expiry = Value("Expiry", default(DateTime)),
                MasterSymbol = Value<string>("MasterSymbol", null),
                ISIN = Value<string>("ISIN", null),
                Comment = Value<string>("Comment", null)
            };
            instrument.AssignedExchange = instrument.Exchange;
            return instrument;
        }

        private void WriteList(InstrumentsList list)
        {
            Execute("DELETE FROM InstrumentListItems WHERE ListId = @ListId", "@ListId", list.Id);
            Execute("DELETE FROM InstrumentLists WHERE Id = @Id", "@Id", list.Id);
            Execute("INSERT INTO InstrumentLists (Id, Name, CategoryName, IsFavorite) VALUES (@Id, @Name, @CategoryName, @IsFavorite)",
                "@Id", list.Id, "@Name", list.Name, "@CategoryName", list.CategoryName, "@IsFavorite", list.IsFavorite);
            for (var i = 0; i < list.Count; i++)
                Execute("INSERT INTO InstrumentListItems (ListId, InstrumentId, Position) VALUES (@ListId, @InstrumentId, @Position)",
                    "@ListId", list.Id, "@InstrumentId", list[i].Id, "@Position", i);
        }

        private static SqlCeConnection OpenConnection()
        {
            var connection = new SqlCeConnection(DatabaseSettings.GetDatabaseConnectionString());
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs the statement with its parameters given as name, value pairs.
        /// </summary>
        private static void Execute(string sql, params object[] parameters)
        {
            using (var connection = OpenConnection())
            using (var command = new SqlCeCommand { CommandText = sql, Connection = connection })
            {
                for (var i = 0; i < parameters.Length; i += 2)
                    command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Futures

        /// <summary>
        /// Opens on the futures of the instrument manager; it follows the instrument selected. Behind the
        /// FuturesCalendar licence feature.
        /// </summary>
        public IControl CreateFuturesExpirationCalendar()
        {
            if (!_futuresCalendar.IsAvailable)
                throw new InvalidOperationException($"The feature '{_futuresCalendar.Name}' is not available.");
            return new CtlFuturesExpirationCalendar(Core);
        }

        /// <summary>
        /// The instruments the manager holds in memory.
        /// </summary>
        public IEnumerable<IInstrument> GetCachedInstruments()
        {
            lock (_sync) return _instruments.Values.ToList<IInstrument>();
        }

        /// <summary>
        /// The instruments mapped to a symbol of the provider's datafeed.
        /// </summary>
        public Task<IEnumerable<IInstrument>> GetCachedInstrumentsFromCacheFromProvider(IDatafeed provider)
        {
            var datafeedId = provider.DatafeedManager?.Id ?? Guid.Empty;
            lock (_sync)
                return Task.FromResult<IEnumerable<IInstrument>>(_mappings.Where(m => m.Key.Item1 == datafeedId && _instruments.ContainsKey(m.Value))
                    .Select(m => _instruments[m.Value]).Distinct().ToList());
        }

        /// <summary>
        /// Rolls each future that follows its expiry rule and whose expiry has passed on to its next
        /// expiry, and saves it, on the caller's thread (the windows that follow saved instruments run on
        /// it); behind the FuturesRollover licence feature.
        /// </summary>
        public Task GetAndUpdateAllActiveContinuousExpiryDates()
        {
            if (!_futuresRollover.IsAvailable)
                return Task.FromResult(0);
            var now = DateTime.Now;
            foreach (var future in GetInstruments(InstrumentType.Future).Where(i => i.ExpiryMode != InstrumentExpiryMode.Manually && i.Expiry != default(DateTime) && i.Expiry < now))
            {
                var next = future.GetNextExpiry(now);
                if (next == null)
                    continue;
                future.Expiry = next.Expiry;
                SaveInstrument(future, null, default(ChangedInstrumentProperties));
            }
            return Task.FromResult(0);
        }

        public IInstrument GetInstrumentByDefinition(string name, DateTime expiry, DateTime currentExpiry, bool futuresOnly, bool createContract)
        {
            List<Instrument> candidates;
            lock (_sync)
                candidates = _instruments.Values.Where(i => (!futuresOnly || i.InstrumentType == InstrumentType.Future)
                                                            && (string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(i.Symbol, name, StringComparison.OrdinalIgnoreCase)))
                    .OrderBy(i => i.Expiry == currentExpiry ? 0 : 1).ToList();
            return candidates.FirstOrDefault(i => i.Expiry == expiry) ?? (createContract ? candidates.FirstOrDefault() : null);
        }

        /// <summary>
        /// Writes the message to the program's log.
        /// </summary>
        public void AddToLogfile(string message, ELogLevel level)
        {
            Core?.Log?.Info(level == ELogLevel.Error ? InfoLogLevel.Error : level == ELogLevel.Warn ? InfoLogLevel.Warning : InfoLogLevel.Info, Name, message);
        }

        public void ValidateFuturesExpiry()
        {
            foreach (var instrument in GetInstruments(InstrumentType.Future).Where(i => i.ExpiryMode == InstrumentExpiryMode.Manually && i.Expiry != default(DateTime) && i.Expiry < DateTime.Today))
                Core.Log?.Info(InfoLogLevel.Warning, Name, string.Format(Resources.Str_CtlFuturesExpirationCalendar_Expiry_Format, instrument.Expiry.ToShortDateString()) + " " + instrument.Symbol);
        }

        public bool IsValidMonthCode(char code)
        {
            return FutureMonthCodes.IndexOf(char.ToUpperInvariant(code)) >= 0;
        }

        public char GetFutureMonthCode(int month)
        {
            return FutureMonthCodes[month - 1];
        }

        public int GetFutureMonth(char code)
        {
            return FutureMonthCodes.IndexOf(char.ToUpperInvariant(code)) + 1;
        }

        #endregion

        public class SelectInstrumentEventArgs : EventArgs
        {
            public SelectInstrumentEventArgs(Instrument instrument)
            {
                Instrument = instrument;
            }

            public Instrument Instrument { get; }
        }
    }
}
