using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.TradingManager
{
    /// <summary>
    /// A class to collect all open trades and supporting dictionaries for fast lookup or account or instrument
    /// </summary>
    /// <typeparam name="T">Any Trade implementing ITradingPosition which should be parsed</typeparam>
    internal class OpenTrades<T> where T : class, ITradingPosition
    {
        /// <summary>
        /// Dictionary connecting an account to the committed trades
        /// </summary>
        private readonly Dictionary<IAccount, Dictionary<IInstrument, T>>
            _tradesPerAccount =
                new Dictionary<IAccount, Dictionary<IInstrument, T>>();

        /// <summary>
        /// Dictionary connecting an instrument to the committed trades
        /// </summary>
        private readonly Dictionary<IInstrument, Dictionary<IAccount, T>>
            _tradesPerInstrument =
                new Dictionary<IInstrument, Dictionary<IAccount, T>>();

        /// <summary>
        /// Dictionary connecting a trade id to the committed trades
        /// </summary>
        private readonly Dictionary<int, T> _tradesPerTradeId = new Dictionary<int, T>();

        /// <summary>
        /// Does the trade exist
        /// </summary>
        /// <param name="trade">The trade to search</param>
        /// <returns>True if the trade is in any collection</returns>
        public bool Contains(T trade)
        {
            // Evaluates as id lookup OR (found in the account index AND found in the instrument
            // index), because && binds tighter than ||. The index checks compare by reference and
            // scan every inner map.
            return _tradesPerTradeId.ContainsKey(trade.Id) || (_tradesPerAccount.Any(x => x.Value.ContainsKey(trade.Instrument) && x.Value[trade.Instrument] == trade)) &&
                   _tradesPerInstrument.Any(x => x.Value.ContainsKey(trade.Account) && x.Value[trade.Account] == trade);
        }

        /// <summary>
        /// Provides a trade saved in the collection
        /// </summary>
        /// <param name="trade">The trade to search</param>
        /// <returns>Returns trade if found, null otherwise</returns>
        public T GetTrade(T trade)
        {
            // A match through the indexes alone still returns only what the id map holds, so the
            // result can be null even when Contains is true.
            if (Contains(trade))
            {
                T found;
                _tradesPerTradeId.TryGetValue(trade.Id, out found);
                return found;
            }

            return null;
        }

        /// <summary>
        /// Provides a trade by its trade Id
        /// </summary>
        /// <param name="id">The trade ID as specified in the PositionView class</param>
        /// <returns>The trade, if found, null otherwise</returns>
        public T GetTrade(int id)
        {
            // Returns null for an unknown id, since TryGetValue leaves the default for reference
            // types.
            T found;
            _tradesPerTradeId.TryGetValue(id, out found);
            return found;
        }

        /// <summary>
        /// Provides a trade by account and instrument combination
        /// </summary>
        /// <param name="account">The account committing the trade</param>
        /// <param name="instrument">The instrument being traded</param>
        /// <returns>The trade, if found, null otherwise</returns>
        public T GetTrade(IAccount account, IInstrument instrument)
        {
            Dictionary<IInstrument, T> trades;
            // An unknown account gives null, not an empty sequence, so callers must check before
            // enumerating.
            if (account == null || !_tradesPerAccount.TryGetValue(account, out trades))
                return null;
            T found;
            trades.TryGetValue(instrument, out found);
            return found;
        }

        /// <summary>
        /// Gets all trades by the specified account sorted by instrument name
        /// </summary>
        /// <param name="account">The account committing the trade</param>
        /// <returns>All trades by account, regardless of instrument, sorted by instrument name</returns>
        public IEnumerable<T> GetTrades(IAccount account)
        {
            Dictionary<IInstrument, T> trades;
            // Returns null when the account has no entry. The ordering is lazy, so it runs on each
            // enumeration and reflects changes made to the inner map after this call.
            return _tradesPerAccount.TryGetValue(account, out trades) ? trades.Values.OrderBy(x => x.Instrument.Name) : null;
        }

        /// <summary>
        /// Gets all trades by the specified instrument sorted by account name
        /// </summary>
        /// <param name="instrument">The instrument being traded</param>
        /// <returns>All trades on instrument sorted by account name</returns>
        public IEnumerable<T> GetTrades(IInstrument instrument)
        {
            Dictionary<IAccount, T> trades;
            if (!_tradesPerInstrument.TryGetValue(instrument, out trades))
                return null;
            // The Where keeps only entries whose own Instrument equals the key. Like the account
            // overload, the result is lazy and is null for an unknown instrument.
            return trades.Select(x => x.Value).Where(x => x.Instrument == instrument).OrderBy(x => x.Account.Name);
        }

        /// <summary>
        /// Adds a trade to the collection
        /// </summary>
        /// <param name="trade">The position to add</param>
        public void Add(T trade)
        {
            // Removed from release builds by the Conditional attribute, so these checks run only
            // when DEBUG is defined.
            AssertIntegrity(trade);

            // Runs first, so a duplicate id throws ArgumentException before either index is
            // touched.
            _tradesPerTradeId.Add(trade.Id, trade);

            // account --> instrument --> platform
            Dictionary<IInstrument, T> instrumentsForAccount;
            // If the account already holds a trade for this instrument, that entry stays and the
            // new trade is reachable only by id.
            if (!_tradesPerAccount.TryGetValue(trade.Account, out instrumentsForAccount))
                _tradesPerAccount.Add(trade.Account, new Dictionary<IInstrument, T> { { trade.Instrument, trade } });
            else if (!instrumentsForAccount.ContainsKey(trade.Instrument))
                instrumentsForAccount.Add(trade.Instrument, trade);

            // instrument --> account --> platform
            Dictionary<IAccount, T> accountsForInstrument;
            // This is the mirror of the account index. The same skip applies when the pair already
            // exists.
            if (!_tradesPerInstrument.TryGetValue(trade.Instrument, out accountsForInstrument))
                _tradesPerInstrument.Add(trade.Instrument, new Dictionary<IAccount, T> { { trade.Account, trade } });
            else if (!accountsForInstrument.ContainsKey(trade.Account))
                accountsForInstrument.Add(trade.Account, trade);
        }

        /// <summary>
        /// Removes a trade from all collections saved
        /// </summary>
        /// <param name="trade">The trade to remove</param>
        /// <returns>True upon success, false otherwise</returns>
        public bool Remove(T trade)
        {
            // Removal is keyed by the passed trade's Id, Account and Instrument, not by the stored
            // instance.
            if (!Contains(trade))
                return false;
            _tradesPerTradeId.Remove(trade.Id);

            // account --> instrument --> platform
            Dictionary<IInstrument, T> instrumentsForAccount;
            T stored;
            _tradesPerAccount.TryGetValue(trade.Account, out instrumentsForAccount);
            // Removes the pair only when it holds this trade's id: a trade that Add left out of the
            // indexes leaves the pair to the trade stored under it.
            if (instrumentsForAccount.TryGetValue(trade.Instrument, out stored) && stored.Id == trade.Id)
                instrumentsForAccount.Remove(trade.Instrument);

            // instrument --> account --> platform
            Dictionary<IAccount, T> accountsForInstrument;
            _tradesPerInstrument.TryGetValue(trade.Instrument, out accountsForInstrument);
            if (accountsForInstrument.TryGetValue(trade.Account, out stored) && stored.Id == trade.Id)
                accountsForInstrument.Remove(trade.Account);

            // Empty inner maps are dropped so that GetTrades returns null instead of an empty
            // sequence, and AssertIntegrity treats the key as absent. This must come after the
            // inner removals above.
            if (_tradesPerAccount[trade.Account].Count == 0)
                _tradesPerAccount.Remove(trade.Account);

            if (_tradesPerInstrument[trade.Instrument].Count == 0)
                _tradesPerInstrument.Remove(trade.Instrument);

            return true;
        }

        /// <summary>
        /// Assert that all dictionaries are in sync
        /// </summary>
        /// <param name="trade">The trade to validate</param>
        /// <remarks>Only in debug mode</remarks>
        [Conditional("DEBUG")]
        private void AssertIntegrity(T trade)
        {
            int count;
            T existing;
            // Runs before the insert. If any structure already knows the id, or the pair of
            // account and instrument, all three must agree on this exact instance.
            bool inPlatformsDictionary = _tradesPerTradeId.TryGetValue(trade.Id, out existing);
            _tradesPerAccount.TryGetValue(trade.Account, out Dictionary<IInstrument, T> accountDictionary);
            _tradesPerInstrument.TryGetValue(trade.Instrument, out Dictionary<IAccount, T> instrumentDictionary);
            if (inPlatformsDictionary || accountDictionary?.ContainsKey(trade.Instrument) == true || instrumentDictionary?.ContainsKey(trade.Account) == true)
            {
                // Trace.Assert is used rather than Debug.Assert, so a failure reports through the
                // Trace listeners.
                Trace.Assert(inPlatformsDictionary);

                Trace.Assert(accountDictionary != null);
                // The indexer throws KeyNotFoundException when the pair is missing, so a broken
                // index stops here as an exception, not as a failed assert.
                Trace.Assert(accountDictionary[trade.Instrument] != null);
                Trace.Assert(accountDictionary[trade.Instrument] == trade);

                Trace.Assert(instrumentDictionary != null);
                Trace.Assert(instrumentDictionary[trade.Account] != null);
                Trace.Assert(instrumentDictionary[trade.Account] == trade);

                // The Id must appear under this instrument in exactly one account map. For
                // example, two accounts holding id 7 under one instrument give a count of 2.
                count = _tradesPerAccount.Count(x => x.Value.ContainsKey(trade.Instrument) && x.Value[trade.Instrument].Id == trade.Id);
                Trace.Assert(count == 1);
                count = _tradesPerInstrument.Count(x => x.Value.ContainsKey(trade.Account) && x.Value[trade.Account].Id == trade.Id);
                Trace.Assert(count == 1);
            }
            else
            {
                // For a new trade, no index may hold an entry with the same id under its
                // instrument or account.
                count = _tradesPerAccount.Count(x => x.Value.ContainsKey(trade.Instrument) && x.Value[trade.Instrument].Id == trade.Id);
                Trace.Assert(count == 0);
                count = _tradesPerInstrument.Count(x => x.Value.ContainsKey(trade.Account) && x.Value[trade.Account].Id == trade.Id);
                Trace.Assert(count == 0);
            }
        }

        /// <summary>
        /// Access to the currently saved trade
        /// </summary>
        public IEnumerable<T> AllTrades
        {
            // This is a live view of the id map. Adding or removing while enumerating throws
            // InvalidOperationException.
            get { return _tradesPerTradeId.Values; }
        }

        /// <summary>
        /// Count of all trades saved
        /// </summary>
        public int Count
        {
            // Counts only the id map, so a trade skipped by an index because its pair already
            // existed is still counted.
            get { return _tradesPerTradeId.Count; }
        }
    }
}
