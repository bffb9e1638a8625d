using System.Collections.Generic;

using ValbeZa.Helper;
using ValbeZa.Plugins;
using NoteData;

namespace NoteStorage
{
    /// <summary>
    /// Note store class
    /// </summary>
    internal sealed class NoteStore
    {
        #region constructor

        private readonly ICore _core;
        /// <summary>
        /// Notes are kept per instrument Id; every access goes through a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<int, List<NoteEntry>> _notesRepository;

        #endregion

        public NoteStore(ICore core)
        {
            _core = core;
            _notesRepository = new Dictionary<int, List<NoteEntry>>();
        }

        #region implementation

        public void AddEntry(NoteEntry notes)
        {
            // GetInstrument must not return null here, because its Id is read before the lock.
            int _instrumentId = notes.GetInstrument().Id;

            lock (_notesRepository)
            {
                if (!_notesRepository.ContainsKey(_instrumentId))
                    _notesRepository.Add(_instrumentId, new List<NoteEntry>());

                _notesRepository[_instrumentId].Add(notes);

            }
        }

        /// <summary>
        /// Replaces the entry with the same instrument and Id, or adds it when none exists; a note
        /// with no instrument is ignored.
        /// </summary>
        public void UpdateEntry(NoteEntry notes)
        {
            if (notes.GetInstrument() == null)
                return;

            lock (_notesRepository)
            {
                List<NoteEntry> entries = FindEntries(notes.GetInstrument());

                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i].Id == notes.Id)
                    {
                        entries[i] = notes;
                        return;
                    }
                }
            }

            // Added outside the first lock, so a second thread can add the same note between the
            // search and this call.
            AddEntry(notes);
        }

        public void RemoveEntry(NoteEntry notes)
        {
            lock (_notesRepository)
            {
                List<NoteEntry> entries = FindEntries(notes.GetInstrument());

                // Removes every entry with this Id; when nothing is found it works on a throwaway
                // empty list.
                entries.RemoveAll(n => n.Id == notes.Id);
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers that change it or use it outside the lock
        /// affect the store.
        /// </summary>
        public List<NoteEntry> GetEntries(IInstrument instrument)
        {
            lock (_notesRepository)
            {
                return FindEntries(instrument);
            }
        }

        private List<NoteEntry> FindEntries(IInstrument instrument)
        {
            List<NoteEntry> notes;

            // A null instrument or one with no notes gets a new empty list that is not stored.
            if (instrument == null || !_notesRepository.TryGetValue(instrument.Id, out notes))
                return new List<NoteEntry>();

            return notes;
        }
        #endregion
    }
}
