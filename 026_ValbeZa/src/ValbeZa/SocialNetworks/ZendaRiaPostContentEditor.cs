/*
 * Wraps one HTML editor control that fills this user control and passes its text changes on as
 * ContentChanged. Init creates the editor, and it must run before GetContent or SetContent, which
 * both read or write that editor's Text. SetContent updates the text quietly, without raising the
 * event.
 */
using ValbeZa.Controls.Html;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.SocialNetworks
{
    public class ZendaRiaPostContentEditor : AlroniaBaseUserControl, IPostContentEditor
    {
        public event EventHandler ContentChanged;


        private CtlHtmlEditor _textBox;

        public void Init()
        {
            // Init removes every subscriber, so handlers attached before a repeat call are lost
            // and must be added again.
            ContentChanged = null;

            // Unhooks the previous editor so a replaced instance no longer forwards changes.
            if (_textBox != null)
                _textBox.TextChanged -= PostText_DocumentChanged;

            _textBox = new CtlHtmlEditor
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            // Clearing first leaves the new editor as the only child control.
            this.Controls.Clear();
            this.SuspendLayout();
            this.Controls.Add(_textBox);
            this.ResumeLayout(false);

            _textBox.TextChanged += PostText_DocumentChanged;
        }


        public string GetContent()
        {
            return _textBox.Text;
        }

        public void SetContent(string content)
        {
            // Detaching around the write means programmatic updates never raise ContentChanged.
            _textBox.TextChanged -= PostText_DocumentChanged;

            _textBox.Text = content;

            _textBox.TextChanged += PostText_DocumentChanged;
        }

        /// <summary>
        /// Sets the content only when it differs from what the editor holds, and tells whether it did.
        /// </summary>
        public bool SetContentIfHasChanges(string newContent)
        {
            // Uses plain string equality, so an identical value returns false without touching the
            // editor.
            if (GetContent() == newContent)
                return false;
            SetContent(newContent);
            return true;
        }


        private static ICollection<string> GetUnsupportedTags(string text)
        {
            return null;
        }

        private static string DevelopmentDebugAlertForTags(string tags)
        {
            return "";
        }

        private void PostText_DocumentChanged(object sender, EventArgs e)
        {
            // Passes this control as the sender rather than the inner editor.
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
