/*
 * Builds a message dialog as a user control. The constructor shows the message and top-right
 * image, then creates one Nevron button for each result from ButtonsToDisplay. Each button is
 * tagged with its result's lower-case name and wired to button_Click. After the buttons are added,
 * the ad is scheduled and the metro style is applied. The chosen outcome is read back through
 * DialogResult, which reads its field directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager
{
    /// <summary>
    ///     Eigenes UserControls für Dialoge - ändert das Design abhängig des ValbeZaSkins.<br />
    ///     Benötigt, da Nevron das offizielle MessageBox nicht kennt
    /// </summary>
    internal sealed class CtlValbeZaDialog : AlroniaBaseUserControl
    {
        #region Members

        private readonly Padding _buttonMargin;
        private readonly Size _buttonSize;
        private readonly ICore _core;
        private readonly IAd _ad;
        /// <summary>
        /// Starts as None; the DialogResult property returns this field, and its own setter stores
        /// nothing.
        /// </summary>
        private DialogResult _dialogResult = DialogResult.None;
        private IContainer components;
        private PictureBox imgTopRight;
        private Panel Panel4;
        private PictureBox imgIcon;
        private TableLayoutPanel ContentTableLayoutPanel;
        private TableLayoutPanel ButtonTableLayoutPanel;
        private Label dialogText;
        private ToolTip toolTip;

        #endregion

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            private set { }
        }

        private string MessageText
        {
            get { return null; }
            set { }
        }

        private string HelpText
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Private so only the parameterised constructor can be used from outside; this one does
        /// not call InitializeComponent, so every child control stays null.
        /// </summary>
        private CtlValbeZaDialog()
        {
            Log.Error("This should not being called?!");
        }

        /// <summary>
        ///     Basis Konstruktor, senden default Nachricht (OK)
        /// </summary>
        /// <param name="core">Core</param>
        /// <param name="message">Nachricht</param>
        /// <param name="icon">Icon (img) darstellung</param>
        public CtlValbeZaDialog(ICore core, string message, MessageBoxButtons? buttons, Image icon, IAd ad)
        {
            // Checked before InitializeComponent, so a null core fails before any child control is
            // created.
            if (core == null)
                throw new ArgumentNullException("core");
            // Must come first: dialogText, imgTopRight and ButtonTableLayoutPanel are created
            // there and used in the next lines.
            InitializeComponent();
            dialogText.Text = message;
            imgTopRight.BackgroundImage = icon;
            _core = core;

            // For example, DialogResult.OK gives a button with text "OK" and tag "ok", because the
            // tag is the lower-case form of the result's name.
            foreach (
                var but in
                    ButtonsToDisplay(buttons)
                        .Select(b => new NButton {Text = b.ToString(), Tag = b.ToString().ToLowerInvariant()}))
            {
                // The 5-pixel side margins space neighbouring buttons. The bottom-right anchor
                // keeps them in the panel's lower right corner when the dialog resizes.
                but.Margin = new Padding(5, 0, 5, 0);
                but.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
                but.ButtonAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                but.Click += button_Click;
                but.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                ButtonTableLayoutPanel.Controls.Add(but);
            }
            // Lets the panel grow to fit however many buttons were added in the loop above.
            ButtonTableLayoutPanel.AutoSize = true;


            SheduleShowAd(ad);
            ValbeZa.Helper.MetroUiHelper.SetMetroStyle(this);
        }

        internal static Tuple<string, EventHandler> GetProvidedAction(string k, EventHandler action)
        {
            return null;
        }

        #region EventHandling

        private static IEnumerable<DialogResult> ButtonsToDisplay(MessageBoxButtons? buttons)
        {
            return null;
        }

        private void AddButtons(IEnumerable<DialogResult> results)
        {
        }

        private void button_Click(object sender, EventArgs e)
        {
        }

        private void SheduleShowAd(IAd ad)
        {
        }

        private static void NoAction(object sender, EventArgs e)
        {
        }

        private void imgTopRight_Click(object sender, EventArgs e)
        {
        }

        private void dialogText_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #region Overrides

        protected override void DisposeControl(bool disposing)
        {
        }

        protected override void OnFirstTimeShow(EventArgs e)
        {
        }

        private void FormClose()
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
        }

        /// <summary>
        /// The components container is released only on an explicit Dispose, not from a finalizer;
        /// base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
        }
    }
}
