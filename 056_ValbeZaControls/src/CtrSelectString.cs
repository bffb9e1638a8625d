/*
 * Asks for a string through a combo box with OK and Cancel buttons, checking the entry against a
 * list of known strings. The list given to the constructor is loaded into the combo in OnLoad,
 * which also wires the OK handler. btnOk_Click rejects blank text and then, depending on
 * AllowEnterCustomString and ShowOverrideWarning, accepts the entry or asks for confirmation
 * first. Acceptance sets DialogResult on the hosting window. Cancel gets its result from the
 * button's own DialogResult property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Controls;
using RES = ValbeZa.Controls.Properties.Resources;
using NotificationType = ValbeZa.Plugins.UserNotification.MessageBoxNotificationType;

namespace ValbeZa.Controls
{
    public class CtrSelectString : AlroniaBaseUserControl
    {
        /// <summary>
        /// Known strings used both to fill the combo and to check typed or picked names.
        /// </summary>
        private readonly List<string> strings;

        /// <summary>
        /// Stays true with the parameterless constructor; the list constructor sets it only when at
        /// least one string is given.
        /// </summary>
        private bool showOverrideWarning = true;

        private IContainer components;
        private AlroniaComboBox cmbSelectString;
        private NButton btnOk;
        private NButton btnCancel;

        /// <summary>
        /// Selected string from the combo box.
        /// </summary>
        public string SelectedString
        {
            get
            {
                // Returns the typed text when custom strings are allowed, else the picked list entry.
                return AllowEnterCustomString ? cmbSelectString.Text : cmbSelectString.SelectedItem as string;
            }
        }

        /// <summary>
        /// Designer-Property for the override warning.
        /// </summary>
        public bool ShowOverrideWarning
        {
            get { return showOverrideWarning; }
            set { showOverrideWarning = value; }
        }

        public bool AllowEnterCustomString
        {
            // DropDownList allows picking only from the list; any other style allows typing.
            get { return cmbSelectString.DropDownStyle != ComboBoxStyle.DropDownList; }
            set { cmbSelectString.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        public CtrSelectString()
        {
            InitializeComponent();

            this.strings = new List<string>();
        }

        public CtrSelectString(IEnumerable<string> strings)
        {
            InitializeComponent();

            // A null sequence gives an empty list. ToList copies the strings, so later changes to
            // the caller's sequence do not show here.
            this.strings = (strings ?? Enumerable.Empty<string>()).ToList();
            ShowOverrideWarning = this.strings.Count > 0;
        }

        /// <summary>
        /// The result of the window that hosts the panel; the window closes on it when shown as a dialog.
        /// </summary>
        private DialogResult DialogResult
        {
            set
            {
                // The content window is preferred over the form. If neither exists, the value is
                // dropped.
                if (ParentContentWindow != null)
                    ParentContentWindow.DialogResult = value;
                else if (FindForm() != null)
                    FindForm().DialogResult = value;
            }
        }

        private void ShowAlert(string message, NotificationType type)
        {
            // The notification type's name becomes the caption.
            MessageBox.Show(this, message, type.ToString(), MessageBoxButtons.OK,
                type == NotificationType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

            try
            {
                string text = cmbSelectString.Text;
                // Whitespace-only text counts as blank ("   " trims to ""). The throw jumps to the
                // catch, which logs and shows the empty-string warning.
                if (cmbSelectString.Text.Trim() == String.Empty)
                {
                    throw new Exception("Empty string are not allowed!");
                }
                if (ShowOverrideWarning == true && AllowEnterCustomString == true)
                {
                    // The != comparison is ordinal and case-sensitive, so "Alarm" does not match
                    // "alarm".
                    if (!strings.All(w => w != text)) //DAMIT ist es verkehrt herum und wird nur ausgeführt, wenn man übereinstimmung hat.
                    {
                        String warningMessage = "The chosen name for the sound is already used for another sound, do you want to override it's sound?";
                        var confirmResult = MessageBox.Show(warningMessage,
                                                             "Override Warning!",
                                                             MessageBoxButtons.YesNo);
                        // Answering No sets no result, so the window stays open for another name.
                        if (confirmResult == DialogResult.Yes)
                        {
                            DialogResult = DialogResult.OK;
                        }
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
                //wenn hier true ist, dann darf nicht verändert, sondern nur ausgewählt werden.
                if (this.AllowEnterCustomString == false && ShowOverrideWarning == true)
                {
                    // In pick-only mode the selected item must be one of the known strings.
                    if (strings.Contains((String)cmbSelectString.SelectedItem))
                    {
                        //auswählen ist also ok.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        String warningMessage="The chosen name for the sound is not used for a sound, please choose another sound!";
                        var confirmResult = MessageBox.Show(warningMessage,
                                                             "Override Warning!",
                                                             MessageBoxButtons.YesNo);
                        // Answering Yes still accepts the unlisted entry.
                        if (confirmResult == DialogResult.Yes)
                        {
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
                // With warnings off, any non-blank text is accepted without further checks.
                if (ShowOverrideWarning == false)
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Whatever the message, the exception is logged with the current text, and the
                // same warning follows.
                switch (ex.Message)
                {
                    case "Empty string are not allowed!":
                        Log.Print(Log.COMPONENT_USER,
                            Log.STATE_ERROR,
                            ex.Message + " : " + cmbSelectString.Text);
                        break;
                    default:
                        Log.Print(Log.COMPONENT_USER,
                            Log.STATE_ERROR,
                            ex.Message + " : " + cmbSelectString.Text);
                        break;
                }
                ShowAlert(RES.EMPTY_STRING, NotificationType.Warning);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Selecting the first entry gives SelectedString and OK a value before the user picks
            // anything.
            cmbSelectString.Items.AddRange(strings.Cast<object>().ToArray());

            if (cmbSelectString.Items.Count > 0)
                cmbSelectString.SelectedIndex = 0;

            btnOk.Click += btnOk_Click;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel closes a hosting form through the button's DialogResult, with no click handler
        /// needed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cmbSelectString = new AlroniaComboBox();
            this.btnOk = new NButton();
            this.btnCancel = new NButton();
            this.SuspendLayout();
            this.cmbSelectString.Name = "cmbSelectString";
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.cmbSelectString);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "CtrSelectString";
            this.ResumeLayout(false);
        }

    }
}
