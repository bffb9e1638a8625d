/*
 * Thin subclasses of Nevron WinForms controls, plus a helper on the standard LinkLabel. The text
 * box commits its text through the Nevron commit command on Enter, pastes on Ctrl+V before raising
 * ClipboardPaste, resets Nevron key flags on key-down and releases a leftover mouse capture when
 * it loses focus. The radio button takes its colors and font from a palette. The link label turns
 * the first occurrence of a substring into a link. The numeric, group box and tab control classes
 * add nothing to their Nevron bases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using WinFormsKeys = System.Windows.Forms.Keys;

namespace ValbeZa.Controls
{
    #region Text box
    public class AlroniaTextBox : NTextBox
    {
        /// <summary>
        /// Raised only after Paste has already run; a handler sets Handled to choose what
        /// ProcessCmdKey returns.
        /// </summary>
        public new event EventHandler<HandledEventArgs> ClipboardPaste;

        /// <summary>
        /// Set while the box is a field the user must fill in.
        /// </summary>
        [DefaultValue(false)]
        public bool IndicateMandatoryField { get; set; }

        protected override bool ProcessDialogKey(WinFormsKeys keyData)
        {
            // Masking with KeyCode drops modifiers, so Shift+Enter and Ctrl+Enter also commit;
            // returning true stops the key from reaching the parent's dialog-key handling, such as
            // a form's accept button.
            if ((keyData & WinFormsKeys.KeyCode) == WinFormsKeys.Enter)
                return this.CommitText();
            return base.ProcessDialogKey(keyData);
        }
        
        protected override bool ProcessCmdKey(ref Message msg, WinFormsKeys keyData)
        {
            // HasFlag only needs Control to be present, so Ctrl+Shift+V also takes this path.
            if ((keyData & WinFormsKeys.KeyCode) == WinFormsKeys.V && keyData.HasFlag(WinFormsKeys.Control))
            {
                HandledEventArgs e = new HandledEventArgs();
                // The paste happens before the event is raised, so handlers see the inserted text
                // and cannot prevent it.
                Paste();
                OnClipboardPaste(e);
                // With no handler, or none setting Handled, this returns false and the key is
                // reported as not processed.
                return e.Handled;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_KEYDOWN = 0x0100;

            if (m.Msg == WM_KEYDOWN)
            {
                // On each key-down the Nevron key flags are cleared unless PreQueueKeys is set, in
                // which case they are left untouched.
                if (!this.KeyEventFlags.HasFlag(NKeyEventFlags.PreQueueKeys))
                {
                    this.KeyEventFlags = NKeyEventFlags.None;
                }
            }
            base.WndProc(ref m);
        }


        protected override void OnLostFocus(EventArgs e)
        {
            // Releases the mouse capture when focus leaves while the box still holds the capture
            // and contains focus.
            if (this.ContainsFocus && this.Capture)
            {
                this.Capture = false;
            }
            base.OnLostFocus(e);
        }

        private bool CommitText()
        {
            this.InvokeCommand(NTextBox.CommitCommandName, (object)null, CommandExecutionAction.Normal);
            // Always true, so Enter counts as consumed whether or not the command did anything.
            return true;
        }

        protected virtual void OnClipboardPaste(HandledEventArgs e)
        {
            var handler = ClipboardPaste;
            if (handler != null) handler(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose returns here before the flag reset and the base call.
            if (this.IsDisposed)
                return;
            if (this.IndicateMandatoryField)
                this.IndicateMandatoryField = false;
            base.Dispose(disposing);
        }
    }
    #endregion

    #region Radio button
    public class AlroniaRadioButton : NRadioButton
    {
        /// <summary>
        /// The base is not called; the control and an NColorFill background both take the palette's
        /// control back color, the background through inheritance.
        /// </summary>
        public override void ApplyPalette(NPalette palette)
        {
            BackColor = palette.ControlBackColor;
            ForeColor = palette.ControlForeColor;
            Font = palette.ParseFont();

            var background = Background as NColorFill;

            if (background != null)
            {
                background.IndicateInheritance = true;
                background.InheritedObject = palette.ControlBackColor;
            }
        }
    }
    #endregion

    #region Numeric Up Down
    public class AlroniaNumericUpDown : NNumericUpDown
    {
    }
    #endregion

    #region Alronia Group Box
    public class AlroniaGroupBox : NGroupBox
    {
    }
    #endregion

    #region Tabs
    public class AlroniaTabPage : NTabPage
    {
        private bool _useVisualStyleBackColor;
        private Color _headerBackColor;
        public bool UseVisualStyleBackColor
        {
            get { return true; }
            set { _useVisualStyleBackColor = value; }
        }

        public Color HeaderBackColor
        {
            get { return _headerBackColor; }
            set { _headerBackColor = value; }
        }
    }

    public class AlroniaTabControl : NTabControl
    {
    }
    #endregion

    #region Alronia Link Label
    public class AlroniaLinkLabel : LinkLabel
    {
        public void AddLinkForTextSafe(string text, string link)
        {
            // Example: Text "Read the terms", text "terms" gives pos 9 and a link of length 5;
            // only the first ordinal match is linked, and no match adds nothing.
            var tmpString = Text;
            Text = string.Empty;

            var pos = tmpString.IndexOf(text, StringComparison.Ordinal);
            if (pos >= 0)
            {
                this.Links.Add(pos, text.Length, link);
            }

            // The saved text is put back after the link is added, so the visible text ends up
            // unchanged.
            Text = tmpString;
        }
    }
    #endregion
}
