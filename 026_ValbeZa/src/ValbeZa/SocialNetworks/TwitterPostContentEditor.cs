/*
 * Hosts a single rich text box that fills the control and passes its text changes on as
 * ContentChanged. Init must run before GetContent or SetContent, since both use the box that Init
 * creates. SetContent writes text without raising the event.
 */
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace ValbeZa.SocialNetworks
{
    public class TwitterPostContentEditor : AlroniaBaseUserControl, IPostContentEditor
    {
        public event EventHandler ContentChanged;

        private AlroniaRichTextBox _textBox;

        public void Init()
        {
            // Init removes every subscriber, so handlers attached before a repeat call are lost
            // and must be added again.
            ContentChanged = null;

            // Unhooks the old box so it stops forwarding changes once it is replaced.
            if (_textBox != null)
                _textBox.TextChanged -= PostText_Changed;

            _textBox = new AlroniaRichTextBox()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                DownBehaviorMode = DownBehaviorModes.Disabled,
                Multiline = true,
                Location = new System.Drawing.Point(0, 0),
                Text = ""
            };

            // Clearing first leaves the new box as the only child control.
            this.Controls.Clear();

            this.SuspendLayout();
            this.Controls.Add(_textBox);
            this.ResumeLayout(false);

            _textBox.TextChanged += PostText_Changed;
        }


        public string GetContent()
        {
            return _textBox.Text;
        }

        public void SetContent(string content)
        {
            // Detaching around the write means programmatic updates never raise ContentChanged.
            _textBox.TextChanged -= PostText_Changed;

            _textBox.Text = content;

            _textBox.TextChanged += PostText_Changed;
        }

        /// <summary>
        /// Sets the content only when it differs from what the editor holds, and tells whether it did.
        /// </summary>
        public bool SetContentIfHasChanges(string newContent)
        {
            // Uses plain string equality, so setting "abc" over "abc" returns false and leaves the
            // box and its listeners untouched.
            if (GetContent() == newContent)
                return false;
            SetContent(newContent);
            return true;
        }


        private static ICollection<string> GetUnsupportedTags(string text)
        {
            return null;
        }

        private void PostText_Changed(object sender, EventArgs e)
        {
            // The editor itself is the sender, not the inner text box.
            ContentChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
