/*
 * Holds one note: an Id, the instrument it belongs to, a timestamp and text. The instrument is
 * fixed when the note is built, and the other three can be changed afterwards.
 */
namespace NoteData
{
    using System;
    using ValbeZa.Plugins;

    /// <summary>
    /// A note attached to an instrument
    /// </summary>
    internal sealed class NoteEntry
    {
        #region Properties

        private int _noteId;
        public int Id { get { return _noteId; } set { _noteId = value; } }

        private readonly IInstrument _instrument;
        public IInstrument GetInstrument() { return _instrument; }

        private DateTime _timestamp;
        public DateTime Timestamp { get { return _timestamp; } set { _timestamp = value; } }

        private string _text;
        public string Text { get { return _text; } set { _text = value; } }

        public NoteEntry(int notesId, IInstrument instrument, DateTime timestamp, string text)
        {
            Id = notesId;
            _instrument = instrument;
            Timestamp = timestamp;
            Text = text;
        }


        /// <summary>
        /// Leaves Id at its default of 0, so the caller sets it through Id before the note is
        /// stored.
        /// </summary>
        public NoteEntry(IInstrument instrument, DateTime timestamp, string text)
        {
            _instrument = instrument;
            Timestamp = timestamp;
            Text = text;
        }

        #endregion
    }
}
