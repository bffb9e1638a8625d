using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace velroria
{
    /// <summary>
    /// A symbol list with options.
    /// </summary>
    internal class SymbolListEx : ISymbolList
    {
        #region Internal Classes
        /// <summary>
        /// Event args for symbols changed event
        /// </summary>
        public class SymbolsChangedEventArgs : EventArgs
        {
            public SymbolsChangedEventArgs()
            {
            }
        }
        /// <summary>
        /// An entry in the symbol list
        /// </summary>
        internal class Entry
        {
            #region Variables
            protected bool _quoteRefresh;
            protected bool _quoteStreaming;
            protected bool _bookRefresh;
            protected bool _bookStreaming;
            protected bool _ohlc;
            protected bool _volume;
            protected bool _wildcard;
            /// <summary>
            /// A legacy entry is one written without "=" options; its options come from the "!"/"@"
            /// prefixes.
            /// </summary>
            protected bool _legacy; // Legacy symbols need to be removed if they don't include volume as well; all other symbols can be upgraded
            protected string _symbol = "";
            protected string _root = "";
            protected string _filter = "";
            #endregion Variables

            #region Constructor

            /// <summary>
            /// Construct a SymbolListEx entry from a string.
            /// </summary>
            /// <param name="entry">Valid symbol list string - see velroria.Connection.SymbolList docs for examples.</param>
            internal Entry(string entry)
            {
                // Blank entries are rejected outright; ParseSymbolList catches this and skips the
                // entry.
                if (string.IsNullOrEmpty(entry)) throw new Exception("Invalid symbol");

                if (entry.Contains("="))
                {
                    // One symbol only - options embedded
                    Parse(entry);
                }
                else
                {
                    // Legacy format - note that we make the determination here for volume only, elsewhere we have to check for legacy to determine valid behavior
                    ParseLegacy(entry);
                }
            }
            /// <summary>
            /// Only the first "=" separates symbol from options; anything after a second "=" is
            /// ignored. RemoveEmptyEntries turns "=S" into the single element "S", which is then
            /// parsed as the symbol.
            /// </summary>
            protected void Parse(string entry)
            {

                // Split symbol and options
                string[] se = entry.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                string s = se[0].Trim().ToUpper();    // symbol
                string o = se.Length > 1 ? se[1] : ""; // options

                // Parse each ourself
                ParseOptions(o);
                ParseSymbol(s);
            }
            /// <summary>
            /// Option letters are case-sensitive: s/S select quote refresh/streaming, b/B book
            /// refresh/streaming, c volume and O OHLC. Other characters are ignored.
            /// </summary>
            protected void ParseOptions(string options)
            {
                // Process options
                _quoteRefresh = options.Contains("s");
                _quoteStreaming = options.Contains("S");
                _bookRefresh = options.Contains("b");
                _bookStreaming = options.Contains("B");
                _volume = options.Contains("c");
                _ohlc = options.Contains("O");
            }
            protected void ParseSymbol(string symbol)
            {
                _symbol = symbol;

                // Ensure valid characters
                if (!IsValid(_symbol)) throw new Exception("Invalid symbol");

                // Is this a wild card entry?
                string[] wv = _symbol.Split(new char[] { '^', '*' });
                // A name with no '^' or '*', or one that only starts with one of them (e.g.
                // "^EURUSD"), is a plain symbol and not a wildcard.
                if (1 == wv.Length || (2 == wv.Length && wv[0] == ""))
                {
                    _wildcard = false;
                    _root = _symbol;
                    _filter = "";
                }
                else if (2 == wv.Length)
                {
                    _wildcard = true;
                    _root = wv[0]; // *ZB^2 or *ES^FGHJKMNQUVXZ - root is before wildcard character
                    // The filter keeps the wildcard character so that IncludesSymbolType can tell
                    // "*" digit filters from "^" letter filters. A name with two wildcard
                    // characters is rejected.
                    _filter = (_symbol.Contains("*") ? "*" : "^") + wv[1]; // *ZB^2 or *ES^FGHJKMNQUVXZ is filter
                }
                else throw new Exception("Invalid symbol");
            }
            protected void ParseLegacy(string entry)
            {
                _legacy = true;

                entry = entry.ToUpper().Trim();

                // "@!" or "!@" selects everything, "!" selects book without volume, "@" selects
                // volume without book, and a bare name selects quotes only. The prefix is removed
                // before parsing.
                if (entry.Length > 2 && (entry.StartsWith("@!") || entry.StartsWith("!@")))
                {
                    _volume = true;
                    _quoteRefresh = true;
                    _quoteStreaming = true;
                    _bookRefresh = true;
                    _bookStreaming = true;
                    _symbol = entry.Substring(2);
                }
                else if (entry.Length > 1 && entry[0] == '!')
                {
                    // Book snapshots
                    _volume = false;
                    _quoteRefresh = true;
                    _quoteStreaming = true;
                    _bookRefresh = true;
                    _bookStreaming = true;
                    _symbol = entry.Substring(1);
                }
                else if (entry.Length > 1 && entry[0] == '@')
                {
                    // Volume
                    _volume = true;
                    _quoteRefresh = true;
                    _quoteStreaming = true;
                    _bookRefresh = false;
                    _bookStreaming = false;
                    _symbol = entry.Substring(1);
                }
                else
                {
                    _volume = false;
                    _quoteRefresh = true;
                    _quoteStreaming = true;
                    _bookRefresh = false;
                    _bookStreaming = false;
                    _symbol = entry;
                }

                // Parse entry
                ParseSymbol(_symbol);
            }

            #endregion Constructor

            /// <summary>
            /// Used when an entry is being deleted, so that its ToString renders "SYMBOL=" with no
            /// options.
            /// </summary>
            public void ClearOptions()
            {
                _quoteRefresh = false;
                _quoteStreaming = false;
                _bookRefresh = false;
                _bookStreaming = false;
                _volume = false;
                _ohlc = false;
            }

            #region Public Properties
            public string Symbol { get { return _symbol; } }
            public bool QuoteRefresh { get { return _quoteRefresh; } internal set { _quoteRefresh = value; } }
            public bool QuoteStreaming { get { return _quoteStreaming; } internal set { _quoteStreaming = value; } }
            public bool BookRefresh { get { return _bookRefresh; } internal set { _bookRefresh = value; } }
            public bool BookStreaming { get { return _bookStreaming; } internal set { _bookStreaming = value; } }
            public bool Volume { get { return _volume; } internal set { _volume = value; } }
            public bool OHLC { get { return _ohlc; } internal set { _ohlc = value; } }
            public bool Wildcard { get { return _wildcard; } }
            public string Root { get { return _root; } }
            public string Filter { get { return _filter; } internal set { _filter = value; } }
            #endregion Public Properties

            /// <summary>
            /// Converts this object back into a valid symbol entry string for SymbolList ctor.
            /// </summary>
            public override string ToString()
            {
                string s = "";
                s += _symbol;
                // Extra filters merged by ParseSymbolList are written as further entries: the
                // root followed by each filter.
                string[] wv = _filter.Split(new char[] { ',' });
                if (wv.Length > 1)
                {
                    for (ushort i = 1; i < wv.Length; ++i)
                        s += "," + _root + wv[i];
                }
                s += "=";
                if (_quoteRefresh) s += "s";
                if (_quoteStreaming) s += "S";
                if (_bookRefresh) s += "b";
                if (_bookStreaming) s += "B";
                if (_ohlc) s += "O";
                if (_volume) s += "c";
                return s;
            }

            /// <summary>
            /// The parameter is not read; the check runs on _symbol, which ParseSymbol sets just
            /// before calling this.
            /// </summary>
            private bool IsValid(string symbol)
            {
                bool isValid = false;

                if (_symbol.IndexOfAny(new char[] { '!', '@' }) < 0)
                    isValid = true;

                return isValid;
            }
            /// <summary>
            /// Root, filter and wildcard status are not compared, so two entries that differ only
            /// in filter count as equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool isEqual = false;

                if (obj is Entry)
                {
                    Entry e = (Entry)obj;

                    isEqual =
                        e._symbol == _symbol &&
                        e._quoteRefresh == _quoteRefresh &&
                        e._quoteStreaming == _quoteStreaming &&
                        e._bookRefresh == _bookRefresh &&
                        e._bookStreaming == _bookStreaming &&
                        e._ohlc == _ohlc &&
                        e._volume == _volume;
                }

                return isEqual;
            }
            public override int GetHashCode()
            {
                // The hash is per instance and not consistent with Equals, so entries must not be
                // used as keys in hashed collections.
                return base.GetHashCode();
            }

            public bool IncludesSymbolType(Symbol.TypeConstants type)
            {
                bool isMatch = false;

                // Only futures and future options can match a wildcard; a filter matches futures
                // when it is "^F" or "*" plus a digit, and options when it starts with "^O".
                if (velroria.Symbol.TypeConstants.Future == type || velroria.Symbol.TypeConstants.FutureOption == type)
                {
                    string[] wv = _filter.Split(new char[] { ',' });

                    foreach (string s in wv)
                    {
                        switch (type)
                        {
                            case velroria.Symbol.TypeConstants.Future:
                                // A one-character filter such as "*" alone would throw here on
                                // s[1]; ContainsSymbol swallows that exception.
                                isMatch = ("^F" == s || ('*' == s[0] && Char.IsDigit(s[1])));
                                break;
                            case velroria.Symbol.TypeConstants.FutureOption:
                                isMatch = s.StartsWith("^O");
                                break;
                            default:
                                break;
                        }

                        if (isMatch)
                            break;
                    }
                }

                return isMatch;
            }

        }
        #endregion Internal Classes
        /// <summary>
        /// Symbols changed event delegate. Occurs anytime the list of symbols changes - does not occur if only options change/are added or removed, is only when the list of symbols actually changes.
        /// </summary>
        /// <param name="sender">SymbolListEx that raised event</param>
        public delegate void SymbolsChangedEvent(object sender, SymbolsChangedEventArgs e);
        /// <summary>
        /// Fires any time the symbol list changes. Does not fire if options are added or removed.
        /// </summary>
        public event SymbolsChangedEvent SymbolsChanged;
        #region Variables
        /// <summary>
        /// Keyed by root, whether filled from ParseSymbolList or by AddSymbols. Null means an
        /// empty list.
        /// </summary>
        protected Dictionary<string, Entry> _symbols;
        protected Dictionary<string, Entry> _wildcards;
        protected bool _changed;
        protected string _changes = "";
        #endregion Variables
        #region Constructor
        public SymbolListEx() { }
        #endregion Constructor
        #region Public Properties
        public bool IsEmpty { get { return (_symbols == null || _symbols.Count == 0) && (_wildcards == null || _wildcards.Count == 0); } }
        /// <summary>
        /// Clearing the flag also discards the recorded change string.
        /// </summary>
        public bool HasChanged { get { return _changed; } set { _changed = value; if (!value) _changes = ""; } }
        public string Changes { get { return _changes; } }
        public string Symbols
        {
            get
            {
                string s = "";
                if (_symbols != null)
                {
                    foreach (Entry e in _symbols.Values)
                    {
                        // Built by repeated string concatenation; dictionary order decides the
                        // order of entries.
                        s += s.Length > 0 ? "," + e.ToString() : e.ToString();
                    }
                }
                return s;
            }
            set
            {
                bool diff = false;
                Dictionary<string, Entry> list = ParseSymbolList(value);

                if (list != null && list.Count > 0)
                {
                    // A different count replaces the whole list. With the same count, the list is
                    // replaced only if some entry is new or differs by Equals, so filter-only
                    // differences are not detected.
                    if (_symbols == null || _symbols.Count != list.Count)
                    {
                        _symbols = list;
                        _wildcards = Wildcards();
                        diff = true;
                    }
                    else
                    {
                        foreach (Entry e in list.Values)
                        {
                            if (!_symbols.ContainsKey(e.Root) || !e.Equals(_symbols[e.Root]))
                            {
                                _symbols = list;
                                _wildcards = Wildcards();
                                diff = true;
                                break;
                            }
                        }
                    }
                }
                else if (_symbols != null)
                {
                    _symbols = null;
                    _wildcards = null;
                    diff = true;
                }

                // Overwrites any pending change flag but leaves _changes untouched.
                _changed = diff;

                if (diff && SymbolsChanged != null)
                {
                    SymbolsChangedEventArgs e = new SymbolsChangedEventArgs();
                    SymbolsChanged(this, e);
                }
            }
        }
        #endregion Public Properties
        #region Public Methods
        /// <summary>
        /// Parses the passed in string to create a Dictionary based on symbol roots.
        /// </summary>
        /// <param name="symbols">Comma separated list of symbols with optional options - see velroria.Connection.SymbolList docs for examples.</param>
        public static Dictionary<string, Entry> ParseSymbolList(string symbols)
        {
            // Returns null for null or empty input, and an empty dictionary if every entry fails.
            Dictionary<string, Entry> list = null;

            try
            {
                if (symbols != null && symbols.Length > 0)
                {
                    list = new Dictionary<string, Entry>();
                    string[] sv = symbols.Split(new char[] { ',' });

                    foreach (string s in sv)
                    {
                        try
                        {
                            Entry e = new Entry(s);

                            // Entries with the same root are merged: option flags are OR-ed
                            // together and distinct filters are joined with commas, so the first
                            // entry's Symbol is the one kept.
                            if (list.ContainsKey(e.Root))
                            {
                                Entry ec = list[e.Root];

                                if (e.QuoteRefresh) ec.QuoteRefresh = true;
                                if (e.QuoteStreaming) ec.QuoteStreaming = true;
                                if (e.BookRefresh) ec.BookRefresh = true;
                                if (e.BookStreaming) ec.BookStreaming = true;
                                if (e.OHLC) ec.OHLC = true;
                                if (e.Volume) ec.Volume = true;
                                // The check is a substring test, so a filter already contained in
                                // a longer one is never added.
                                if (!ec.Filter.Contains(e.Filter))
                                {
                                    if (ec.Filter.Length > 0) ec.Filter += ",";
                                    ec.Filter += e.Filter;
                                }
                            }
                            else
                            {
                                list.Add(e.Root, e);
                            }
                        }
                        catch (Exception e)
                        {
                            // A bad entry is traced and skipped; the rest of the list is still
                            // parsed.
                            if (Connection.TraceErrors)
                                Trace.TraceError("Error adding symbol '{0}' to list: {1}", s, e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    Trace.TraceError("Error parsing symbol list '{0}': {1}", symbols != null ? symbols : "NULL", e.Message);
            }

            return list;
        }
        protected Dictionary<string, Entry> Wildcards()
        {
            return Wildcards(_symbols);
        }
        protected Dictionary<string, Entry> Wildcards(Dictionary<string, Entry> symbols)
        {
            Dictionary<string, Entry> wv = null;

            if (symbols != null)
            {
                foreach (Entry e in symbols.Values)
                {
                    if (e.Wildcard)
                    {
                        if (wv == null) wv = new Dictionary<string, Entry>();
                        // The first wildcard entry seen for a root wins.
                        if (!wv.ContainsKey(e.Root)) wv.Add(e.Root, e);
                    }
                }
            }
            return wv;
        }
        /// <summary>
        /// Adds symbols to the list from the passed in string. Options are additive. Any options specified will be added to the current list. Does not change any options never specified.
        /// </summary>
        /// <param name="symbols"></param>
        public void AddSymbols(string symbols)
        {
            try
            {
                Dictionary<string, Entry> list = ParseSymbolList(symbols);

                if (list != null && list.Count > 0)
                {
                    bool diff = false;

                    if (_symbols == null)
                    {
                        _symbols = new Dictionary<string, Entry>();
                        diff = true;
                    }

                    // Options only ever turn on here. An existing entry's filter is not merged,
                    // and the event fires even when the only change is a new option, despite the
                    // event's summary.
                    foreach (Entry e in list.Values)
                    {
                        if (!_symbols.ContainsKey(e.Root))
                        {
                            _symbols.Add(e.Root, e);
                            diff = true;
                        }
                        else
                        {
                            Entry cur = _symbols[e.Root];
                            if (!cur.QuoteRefresh && e.QuoteRefresh) { cur.QuoteRefresh = true; diff = true; }
                            if (!cur.QuoteStreaming && e.QuoteStreaming) { cur.QuoteStreaming = true; diff = true; }
                            if (!cur.BookRefresh && e.BookRefresh) { cur.BookRefresh = true; diff = true; }
                            if (!cur.BookStreaming && e.BookStreaming) { cur.BookStreaming = true; diff = true; }
                            if (!cur.OHLC && e.OHLC) { cur.OHLC = true; diff = true; }
                            if (!cur.Volume && e.Volume) { cur.Volume = true; diff = true; }
                        }
                    }

                    if (diff)
                    {
                        // The count cannot be zero at this point, because only additions happen.
                        if (_symbols.Count == 0)
                            _symbols = null;
                        _wildcards = Wildcards();
                        if (SymbolsChanged != null)
                            SymbolsChanged(this, new SymbolsChangedEventArgs());
                    }
                }
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    Trace.TraceError("Error adding symbols '{0}' to list: {1}", symbols != null ? symbols : "NULL", e.Message);
            }
        }
        /// <summary>
        /// Removes symbols from the list from the passed in string. Options are ignored. Any symbols specified will be removed from the current list.
        /// </summary>
        /// <param name="symbols"></param>
        public void RemoveSymbols(string symbols)
        {
            try
            {
                if (_symbols != null)
                {
                    Dictionary<string, Entry> list = ParseSymbolList(symbols);

                    if (list != null)
                    {
                        bool diff = false;

                        // Matching is by dictionary key (the root), and the options of the given
                        // entries are ignored.
                        foreach (string s in list.Keys)
                        {
                            if (_symbols.ContainsKey(s))
                            {
                                _symbols.Remove(s);
                                diff = true;
                            }
                        }

                        if (diff)
                        {
                            if (_symbols.Count == 0)
                                _symbols = null;
                            _wildcards = Wildcards();
                            if (SymbolsChanged != null)
                                SymbolsChanged(this, new SymbolsChangedEventArgs());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Connection.TraceErrors)
                    Trace.TraceError("Error removing symbols '{0}' from list: {1}", symbols != null ? symbols : "NULL", e.Message);
            }
        }
        /// <summary>
        /// Compares the passed in list with this list. Returned string will contain a valid list (can be passed back to this function - and legacy symbols fromatted to ! = @) that can be applied to the current list. If discardChanges is true then all of the changes will be removed, if false then they are just updated.
        /// </summary>
        /// <param name="newList">List to apply to this list</param>
        /// <param name="discardChanges">true to discard chanes from this list (like if the remote server rejected the whole change), false to record changes (like if the remote server partially accepted). The diff will be all in the return list, if passed back into this function and discardChanges = false then this list will have no changes at all.</param>
        /// <returns></returns>
        public string ApplyNewList(ISymbolList newList, bool discardChanges)
        {
            string d = "";

            // Equal rendered strings mean no change, and the list is left as it is, including the
            // _changed flag.
            if (Symbols != newList.Symbols)
            {
                // Check for deletes
                if (_symbols != null)
                {
                    foreach (Entry e in _symbols.Values)
                    {
                        if (!newList.ContainsSymbol(e.Symbol))
                        {
                            // This changes the entry in place; the old entry is dropped from this
                            // list anyway, so its cleared options only affect the diff text.
                            e.ClearOptions();
                            if (d.Length > 0) d += ","; d += e.ToString();
                        }
                    }
                }

                // Do the assignment
                SymbolListEx nl = null;

                // Any other ISymbolList is re-parsed from its Symbols string. A SymbolListEx given
                // here shares its dictionaries with this list after the assignment below.
                if (newList is SymbolListEx) nl = (SymbolListEx)newList;
                else
                {
                    nl = new SymbolListEx();
                    nl.Symbols = newList.Symbols;
                }

                // Check for new or changed
                if (nl._symbols != null)
                {
                    foreach (Entry e in nl._symbols.Values)
                    {
                        if (_symbols == null || !_symbols.ContainsKey(e.Root) || !e.Equals(_symbols[e.Root]))
                        {
                            if (d.Length > 0) d += ","; d += e.ToString();
                        }
                    }
                }

                // Even when discarding, the new list is adopted and _changed reports whether a
                // diff existed; only the recorded change string is skipped.
                if (!discardChanges)
                {
                    _changes = d;
                }

                _changed = d.Length > 0;
                _symbols = nl._symbols;
                _wildcards = nl._wildcards;
            }

            return d;
        }
        /// <summary>
        /// Returns true if this list contains the passed in symbol. If a wildcard symbol returns true if the wildcard symbol contains the passed in symbol.
        /// </summary>
        /// <param name="symbol">Symbol name to check</param>
        public bool ContainsSymbol(string symbol)
        {
            // A null symbol throws here; this is not caught.
            symbol = symbol.Trim().ToUpper();
            bool ret = _symbols != null && _symbols.ContainsKey(symbol);

            if (!ret && _wildcards != null)
            {
                try
                {
                    Symbol s = new Symbol(symbol);
                    // Only futures and future options are looked up in the wildcard table, by
                    // their parsed root; any parse or filter error just leaves the result false.
                    if (Symbol.TypeConstants.Future == s.Type || Symbol.TypeConstants.FutureOption == s.Type)
                    {
                        if (_wildcards.ContainsKey(s.Root))
                            ret = _wildcards[s.Root].IncludesSymbolType(s.Type);
                    }
                }
                catch
                {
                    // Just pass
                }
            }

            return ret;
        }
        /// <summary>
        /// Returns true if the passed in symbol contains quote data.
        /// </summary>
        /// <param name="symbol">Symbol name to check</param>
        public bool ContainsQuote(string symbol)
        {
            symbol = symbol.Trim().ToUpper();
            // Exact-key lookup only; wildcard entries give no quote, book, volume or OHLC answer
            // for individual contracts.
            bool ret = _symbols != null && _symbols.ContainsKey(symbol) && (_symbols[symbol].QuoteRefresh || _symbols[symbol].QuoteStreaming);

            return ret;
        }
        /// <summary>
        /// Returns true if the passed in symbol contains order book data.
        /// </summary>
        /// <param name="symbol">Symbol name to check</param>
        public bool ContainsBook(string symbol)
        {
            symbol = symbol.Trim().ToUpper();
            bool ret = _symbols != null && _symbols.ContainsKey(symbol) && (_symbols[symbol].BookRefresh || _symbols[symbol].BookStreaming);

            return ret;
        }
        /// <summary>
        /// Returns true if the passed in symbol contains volume data.
        /// </summary>
        /// <param name="symbol">Symbol name to check</param>
        public bool ContainsVolume(string symbol)
        {
            symbol = symbol.Trim().ToUpper();
            bool ret = _symbols != null && _symbols.ContainsKey(symbol) && _symbols[symbol].Volume;

            return ret;
        }
        /// <summary>
        /// Returns true if the passed in symbol contains OHLC data.
        /// </summary>
        /// <param name="symbol">Symbol name to check</param>
        public bool ContainsOHLC(string symbol)
        {
            symbol = symbol.Trim().ToUpper();
            bool ret = _symbols != null && _symbols.ContainsKey(symbol) && _symbols[symbol].OHLC;

            return ret;
        }
        #endregion Public Methods
    }
}
