using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Runs instrument searches for a control: each new search criteria (text and field) starts a search through the
    /// core's instrument manager, and the instruments found, or the failure's message, come back through the given
    /// callbacks (off the UI thread). Results of a search that a newer criteria has replaced are dropped.
    /// </summary>
    public sealed class SearchInstrumentGuiPattern : IDisposable
    {
        private const int MaxInstrumentsCount = 200;

        private readonly ICore _core;
        private readonly Action<IEnumerable<IInstrument>> _onSuccess;
        private readonly Action<string> _onFailure;
        private Pair<string, InstrumentsSearchField> _searchCriteria;
        private int _searchNumber;
        private bool _disposed;

        public SearchInstrumentGuiPattern(ICore core, Action<IEnumerable<IInstrument>> onSuccess, Action<string> onFailure)
        {
            _core = core;
            _onSuccess = onSuccess;
            _onFailure = onFailure;
        }

        /// <summary>
        /// The text and the field to search; setting it starts the search.
        /// </summary>
        public Pair<string, InstrumentsSearchField> SearchCriteria
        {
            get { return _searchCriteria; }
            set
            {
                _searchCriteria = value;
                StartEnumerate();
            }
        }

        /// <summary>
        /// Runs the search of the current criteria (again).
        /// </summary>
        public void StartEnumerate()
        {
            var criteria = _searchCriteria;
            if (_disposed || criteria == null)
                return;

            var number = ++_searchNumber;
            var manager = _core != null ? _core.InstrumentManager : null;
            if (manager == null)
            {
                _onFailure("No instrument manager is loaded.");
                return;
            }

            Action<List<IInstrument>> done = found =>
            {
                if (!_disposed && number == _searchNumber)
                    _onSuccess(found);
            };
            try
            {
                if (criteria.Second == InstrumentsSearchField.ListAll)
                    manager.SearchInstrumentsAsync(new[] { InstrumentsSearchField.Symbol, InstrumentsSearchField.Name, InstrumentsSearchField.Isin }
                            .Select(f => Pair.Create(criteria.First, f)).ToList(), MaxInstrumentsCount, (pattern, found) => done(found));
                else
                    manager.SearchInstrumentsAsync(criteria.First, criteria.Second, MaxInstrumentsCount, (pattern, field, found) => done(found));
            }
            catch (Exception ex)
            {
                _onFailure(ex.Message);
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
