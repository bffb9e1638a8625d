using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Central plugin for instruments, instrument lists, options and futures lookups, and
    /// synchronizing instruments with datafeeds.
    /// </summary>
    public interface IInstrumentManager : IPlugin
    {
        IOptionsManager OptionsManager { get; }    
		Instrument EmptyInstrument { get; }
        IInstrument PerformanceInstrument { get; }

        /// <summary>
        /// Keyed by an int id; GetInstrument(int id) takes the same kind of id.
        /// </summary>
        Dictionary<int, Instrument> MasterInstruments { get; }
        IEnumerable<IInstrument> Instruments { get; }
		IEnumerable<IInstrument> Options { get; }
        IEnumerable<IInstrument> UsxInstruments { get; }
		/// <summary>
		/// Takes concrete Instrument values, while ReplaceInstrumentList works on IInstrument.
		/// </summary>
		void CreateNewInstrumentList(IEnumerable<Instrument> instruments);
        void ReplaceInstrumentList(string instrumentListName, IEnumerable<IInstrument> instrumentList);
        /// <summary>
        /// Same as the two-argument overload, but also assigns the list to a category.
        /// </summary>
        void ReplaceInstrumentList(string instrumentListName, string category, IEnumerable<IInstrument> instrumentList);
        void RemoveInstrumentList(string listName);
        void RemoveInstrumentFromList(string instrumentList, IInstrument instrument);
        Instrument SelectInstrument();
        IInstrumentListEscort CreateInstrumentListEscort(bool selectionMode);
        IInstrumentListEscort CreateInstrumentListEscort(Instrument instrument, bool selectionMode);
        IInstrumentsList SelectInstrumentListLocalOnly();
        IInstrumentsList SelectInstrumentList();
        IInstrumentsList GetInstrumentsListStatic(string instrumentListName);
        IInstrumentsList GetInstrumentsListDynamic(string instrumentListName);
        IInstrumentsList GetInstrumentsListDynamicByBroker(string instrumentListName);
        IInstrumentsList GetInstrumentList(string instrumentListName);
        /// <summary>
        /// The cached flag defaults to false; a call with only a name goes to the one-argument
        /// overload, so this one is reached only with cached given.
        /// </summary>
        IInstrumentsList GetInstrumentList(string instrumentListName, bool cached = false);
        bool IsFavoriteList(string instrumentListName);
        void SetFavoriteList(string instrumentListName, bool isFavoriteList);

        IEnumerable<IInstrumentsList> GetEODPresetLists();
        IEnumerable<IInstrumentsList> GetDynamicInstrumentLists();
        IEnumerable<IInstrumentsList> GetStaticInstrumentLists();
        IEnumerable<IInstrumentsList> GetDynamicInstrumentListsByBroker();
        IEnumerable<IInstrumentsList> GetInstrumentLists();
        /// <summary>
        /// Returns the concrete List type, unlike the other GetInstrumentLists overload, which
        /// returns IEnumerable.
        /// </summary>
        List<InstrumentsList> GetInstrumentLists(Instrument instrument, string instrumentListName);
        List<Instrument> GetInstruments(InstrumentType type);
        IEnumerable<IInstrument> GetInstruments(Predicate<IInstrument> predicate);
        List<Instrument> GetInstruments(string instrumentListName);

        /// <summary>
        /// The callback gets the pattern and field back along with the results, so a caller can
        /// tell which of several searches finished.
        /// </summary>
        void SearchInstrumentsAsync(
            string pattern,
            InstrumentsSearchField field,
            int maxInstrumentsCount,
            Action<String, InstrumentsSearchField, List<IInstrument>> callback);

        /// <summary>
        /// Searches several pattern and field pairs at once; the callback gets the same pairs back
        /// so results can be matched to the request.
        /// </summary>
        void SearchInstrumentsAsync(
            IEnumerable<Pair<string, InstrumentsSearchField>> pattern,
            int maxInstrumentsCount,
            Action<IEnumerable<Pair<string, InstrumentsSearchField>>, 
                List<IInstrument>> callback);

        /// <summary>
        /// "2" in the name stands for "to"; this adds a single instrument, and AddInstruments2List
        /// adds many.
        /// </summary>
        void AddInstrument2List(IInstrument instrument, string instrumentListName);
        void AddInstruments2List(List<Instrument> instruments, string listName);
        void RemoveInstrumentListItem(IInstrument instrument, string instrumentListName);
        void ClearInstrumentList(string listName);
        void CheckDuplicate(Instrument instrument);
        void SaveInstrumentList(string listName, bool isFavorite);
        /// <summary>
        /// Takes the previous instrument and the changed properties alongside the new one, so the
        /// pair can be compared on save.
        /// </summary>
        bool SaveInstrument(IInstrument instrument, IInstrument oldInstrument, ChangedInstrumentProperties changedProperties);
		void AddInstrumentMapping(IInstrument instrument, Guid id, string symbol);
        Instrument GetInstrument(int id);
        Instrument GetInstrument(string symbol);
        /// <summary>
        /// Looks up the symbol within the given datafeed only, since the same symbol can map to
        /// different instruments per feed.
        /// </summary>
        Instrument GetInstrument(string symbol, Guid datafeedId);
        Instrument GetOption(OptionUnderlying underlying);
        IEnumerable<IInstrument> GetOptions(int masterInstrumentId);
        IEnumerable<IInstrument> GetOptionsSorted(int masterInstrumentId);
        Instrument GetFuturesInstrument(string symbol);
        /// <summary>
        /// Can return several matches for one symbol and feed, while GetInstrument returns only
        /// one.
        /// </summary>
        IEnumerable<Instrument> GetInstrumentCandidates(string symbol, Guid datafeedId);
        /// <summary>
        /// Returns an array because one symbol can match on several exchanges.
        /// </summary>
        IInstrument[] GetInstrument(string symbol, InstrumentType instrumentType, Exchanges[] exchanges, Guid datafeedId);
        /// <summary>
        /// A null exchange leaves the exchange out of the match.
        /// </summary>
        IInstrument[] GetInstrument(string symbol, Exchanges? exchange, Guid datafeedId);
        Instrument GetInstrument(string symbol, InstrumentType type);
        Instrument GetInstrumentByName(string name, InstrumentType type);

        /// <summary>
        /// The instrument of the given name (symbol or name) at the expiry; with createContract, when
        /// none is at that expiry, the instrument of that name, for the caller to set to it. Of several
        /// of that name the one at currentExpiry comes first; futuresOnly passes over instruments that
        /// are no futures. Null when none has that name.
        /// </summary>
        IInstrument GetInstrumentByDefinition(string name, DateTime expiry, DateTime currentExpiry, bool futuresOnly, bool createContract);
        IInstrument GetInstrumentByISIN(string isin);
        bool IsConversion { get; }
        /// <summary>
        /// The out parameter is filled only together with the return value; check the bool before
        /// using it.
        /// </summary>
        bool IsOptionsAvailable(IInstrument instrument, out IInstrument option);
        /// <summary>
        /// autoImport defaults to false.
        /// </summary>
        void ImportInstruments(IDatafeedManager datafeedManager, bool autoImport = false);
        void ImportInstruments(IDatafeedManager datafeedManager, IEnumerable<string> instrumenLists, bool autoImport = false);
        FuturesExpiries FuturesExpiries { get; }
        void ValidateFuturesExpiry();

        event EventHandler<InstrumentChangedEventArgs> InstrumentSaved;
        event EventHandler<InstrumentsListEventArgs> InstrumentsListChanged;

        #region Instruments Database

        /// <summary>
        /// Exports all the instruments to the given stream
        /// </summary>
        /// <param name="stream">The target stream</param>
        void ExportInstrumentsDb(System.IO.Stream stream);

        /// <summary>
        /// Imports an instruments database
        /// </summary>
        /// <remarks>
        /// 1. Instruments imported will be added to the instruments list. The method will check
        /// if the instrument exists and if not it will be added to the list
        /// 2. Instrument lists imported will overwrite existing instrument lists
		/// 3. The user can cancel the operation
        ///4. Once the import has been completed all the data series in the workspace will be cleared and replaced by
        ///the new ones
        /// </remarks>
        /// <param name="stream">The instrument database stream</param>
		/// <param name="parent">The control we want to show the progress dialog in</param>
        /// <param name="progressService">The progress service</param>
		void ImportInstrumentsDb(System.IO.Stream stream, Control parent, IProgressService progressService);

        #endregion

        #region Utils

        /// <summary>
        /// Determines whether the given list is a dynamic list
        /// </summary>
        /// <param name="name">The list id</param>
        /// <returns>
        ///   <c>true</c> if the given list is dynamic list; otherwise, <c>false</c>.
        /// </returns>
        bool IsDynamicList(string name);

        /// <summary>
        /// Determines whether the given list is an EOD screener preset
        /// </summary>
        /// <param name="category">category</param>
        /// <param name="name">name</param>
        /// <returns>
        ///   <c>true</c> if the given list is an EOD screener preset; otherwise, <c>false</c>.
        /// </returns>
        bool IsEODScreenerPreset(string category, string name);

        /// <summary>
        /// Determines whether the given list is an EOD screener preset
        /// </summary>
        /// <param name="name">Name</param>
        /// <returns>
        ///   <c>true</c> if the given list is an EOD screener preset; otherwise, <c>false</c>.
        /// </returns>
        bool IsEODScreenerPreset(string name);

        /// <summary>
        /// Determines whether the given list is a dynamic list by broker
        /// </summary>
        /// <param name="name">The list id</param>
        /// <returns>
        ///   <c>true</c> if the given list is dynamic list; otherwise, <c>false</c>.
        /// </returns>
        bool IsDynamicListByBroker(string name);

        /// <summary>
        /// Returns a list object with no instruments, so callers can use a list without checking
        /// for null.
        /// </summary>
        IInstrumentsList GetEmptyInstrumentList();

        /// <summary>
        /// Futures month codes are single characters; GetFutureMonthCode and GetFutureMonth convert
        /// between them and month numbers.
        /// </summary>
        bool IsValidMonthCode(char code);

        char GetFutureMonthCode(int month);
        int GetFutureMonth(char code);        
        #endregion

        #region Broker Instrument Lists

        /// <summary>
        /// Asynchronous; await it before reading the broker lists it imports.
        /// </summary>
        Task ImportBrokerInstrumentListsAsync(string brokerName);

        #endregion

        /// <summary>
        /// One datafeed; the next overload takes several.
        /// </summary>
        Task SynchronizeInstrumentsDueConfig(IDatafeedManager datafeedManager);

        Task SynchronizeInstrumentsDueConfig(IEnumerable<IDatafeedManager> datafeedManagers);

        /// <summary>
        /// The overloads take a single manager or an IList of managers; the config variants take an
        /// IEnumerable instead.
        /// </summary>
        Task SynchronizeInstrumentsDueDbRevision(IDatafeedManager datafeedManager);

        Task SynchronizeInstrumentsDueDbRevision(IList<IDatafeedManager> dfManagers);
    }

}
