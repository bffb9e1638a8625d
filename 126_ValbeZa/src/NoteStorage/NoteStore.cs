/*
 * Keeps notes per instrument Id in a dictionary that is filled on first use from a SQL Server
 * Compact Notes table, and writes each add, update and delete through to that table. Each public
 * method locks the dictionary and gets the instrument's list through FindEntries, which reads the
 * rows from the database the first time an Id is asked for. It then changes that list and runs a
 * parameterized statement through Execute. Because the list is read before the first change, a
 * change goes to both the cached list and the table.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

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
        /// Each query and statement opens and disposes its own connection with this string.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Notes read from the notes database, per instrument Id; every access goes through a lock on this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<int, List<NoteEntry>> _notesRepository;

        #endregion

        public NoteStore(ICore core, string connectionString)
        {
            _core = core;
            _connectionString = connectionString;
            _notesRepository = new Dictionary<int, List<NoteEntry>>();
        }

        #region implementation

        /// <summary>
        /// The Id is written as the note carries it; this method does not choose or check it.
        /// </summary>
        public void AddEntry(NoteEntry notes)
        {
            int _instrumentId = notes.GetInstrument().Id;

            lock (_notesRepository)
            {
                FindEntries(notes.GetInstrument()).Add(notes);
                Execute("INSERT INTO Notes (Id, InstrumentId, Timestamp, Text) VALUES (@p0, @p1, @p2, @p3)", notes.Id, _instrumentId, notes.Timestamp, notes.Text);
            }
        }

        /// <summary>
        /// When no cached note has the same Id, the lock is released and the note is added instead.
        /// A note without an instrument changes nothing.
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
                        Execute("UPDATE Notes SET Timestamp = @p2, Text = @p3 WHERE Id = @p0 AND InstrumentId = @p1", notes.Id, notes.GetInstrument().Id, notes.Timestamp, notes.Text);
                        return;
                    }
                }
            }

            AddEntry(notes);
        }

        /// <summary>
        /// Removes every cached note with this Id. Without an instrument the list is a throwaway
        /// one and no row is deleted.
        /// </summary>
        public void RemoveEntry(NoteEntry notes)
        {
            lock (_notesRepository)
            {
                List<NoteEntry> entries = FindEntries(notes.GetInstrument());

                entries.RemoveAll(n => n.Id == notes.Id);
                if (notes.GetInstrument() != null)
                    Execute("DELETE FROM Notes WHERE Id = @p0 AND InstrumentId = @p1", notes.Id, notes.GetInstrument().Id);
            }
        }

        /// <summary>
        /// Returns a copy of the stored list taken under the lock, so callers can use it freely
        /// without affecting the store.
        /// </summary>
        public List<NoteEntry> GetEntries(IInstrument instrument)
        {
            lock (_notesRepository)
            {
                return new List<NoteEntry>(FindEntries(instrument));
            }
        }

        /// <summary>
        /// Must run under the lock, since it may add to the dictionary. The list it returns is the
        /// stored one, so changing it changes the cache.
        /// </summary>
        private List<NoteEntry> FindEntries(IInstrument instrument)
        {
            List<NoteEntry> notes;

            // A null instrument gets a new empty list that is not stored; an instrument not read yet gets
            // its notes from the database.
            if (instrument == null)
                return new List<NoteEntry>();

            if (!_notesRepository.TryGetValue(instrument.Id, out notes))
                _notesRepository.Add(instrument.Id, notes = ReadEntries(instrument));

            return notes;
        }

        private List<NoteEntry> ReadEntries(IInstrument instrument)
        {
            var notes = new List<NoteEntry>();
            using (var connection = new SqlCeConnection(_connectionString))
            using (var command = new SqlCeCommand { Connection = connection, CommandText = "SELECT Id, Timestamp, Text FROM Notes WHERE InstrumentId = @p0 ORDER BY Timestamp" })
            {
                connection.Open();
                command.Parameters.AddWithValue("@p0", instrument.Id);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        notes.Add(new NoteEntry(Convert.ToInt32(reader.GetValue(0)), instrument, reader.GetDateTime(1), reader.IsDBNull(2) ? null : reader.GetString(2)));
            }
            return notes;
        }

        private void Execute(string sql, params object[] values)
        {
            using (var connection = new SqlCeConnection(_connectionString))
            using (var command = new SqlCeCommand { Connection = connection, CommandText = sql })
            {
                connection.Open();
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
