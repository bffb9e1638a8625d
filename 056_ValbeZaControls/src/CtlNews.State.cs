using System;
using System.Windows.Forms;
using ValbeZa.Controls.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public partial class CtlNews
    {
        private Instrument _instrument;
        private bool m_bValbeZaIsClosing;
        private bool m_bPersistItemsIsRestoring;

        private FormPersist m_FormPersist
        {
            get { return new FormPersist(this); }
        }

        private enum LogLevel
        {
            Error
        }

        /// <summary>
        /// The instrument whose news the grid lists; setting it lists that instrument's news anew.
        /// </summary>
        public Instrument Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                _messages.Clear();
                mainView.RowCount = 0;
                contentMessage.Clear();
                if (value != null)
                    QueryNews().ContinueWith(t => Log("CtlNews.QueryNews: " + t.Exception, LogLevel.Error, Cursors.Arrow),
                        System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>The controls' text of <paramref name="key"/>; an unknown key gives an empty text.</summary>
        private static string Message(string key)
        {
            return Resources.ResourceManager.GetString(key) ?? string.Empty;
        }

        private void Log(string message, LogLevel level, Cursor cursor)
        {
            base.Cursor = cursor;
            ValbeZa.Controls.Log.Print(ValbeZa.Controls.Log.COMPONENT_CONTROLS, ValbeZa.Controls.Log.STATE_ERROR, message);
        }

        /// <summary>Restores the control's items at start-up: the news of its instrument are listed again.</summary>
        private sealed class FormPersist
        {
            private readonly CtlNews _owner;

            public FormPersist(CtlNews owner)
            {
                _owner = owner;
            }

            public void Restore()
            {
                _owner.Instrument = _owner.Instrument;
            }
        }
    }
}
