/*
 * Shows a trade's rich-text comment in an editor inside a modal dialog and returns the edited RTF,
 * or null when the dialog is not closed with OK. The static EditTradeComment passes the trade
 * through CoreUtils.HardCopyReflect, docks a new control inside an NForm and shows it modally. The
 * control's OnLoad then fills the editor from that trade's Comment. When the form is closed
 * without a dialog result, the closing handler compares the editor's RTF with the stored comment
 * and asks before discarding a difference.
 */
using ValbeZa.Controls.Rtf;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron;
using Nevron.GraphicsCore;
using Nevron.Presentation.Text;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public sealed class CtlEditComment : AlroniaBaseUserControl
    {
        private readonly ICore _core;
        private readonly ITradingTrade _trade;

        private IContainer components;
        private RTFEditor rtfComment;

        /// <summary>
        /// InitializeComponent runs first so the editor exists before OnLoad fills it; a null trade
        /// leaves the editor with its default content.
        /// </summary>
        public CtlEditComment(ICore core, ITradingTrade trade)
        {
            InitializeComponent();

            _core = core;
            _trade = trade;
        }


        public string RTF
        {
            get { return rtfComment.RTF; }
        }
        public string RTFText
        {
            get { return rtfComment.RTFText; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_trade == null)
                return;

            var rtf = _trade.Comment;
            // A null or empty comment is shown by clearing the plain text instead of assigning it
            // as RTF.
            if (string.IsNullOrEmpty(rtf))
                rtfComment.Text = "";
            else
                rtfComment.RTF = rtf;
        }

        private void pnlHost_Resize(object sender, EventArgs e)
        {
            Size = ((Control)sender).Size;
        }

        /// <summary>
        /// The editor is disposed once the base closing logic has run.
        /// </summary>
        public override void OnClosing(ref bool cancel)
        {
            base.OnClosing(ref cancel);
            rtfComment.Dispose();
        }

        private void rtfComment_TextChanged()
        {
        }

        /// <summary>
        /// Looks the trade up by id through the trading manager and hands it to the overload below.
        /// </summary>
        public static string EditTradeComment(ICore core, int tradeId)
        {
            return EditTradeComment(core, core.TradingManager.GetTrade(tradeId));
        }
        public static string EditTradeComment(ICore core, ITradingTrade trade)
        {
            // clone
            trade = CoreUtils.HardCopyReflect(trade);

            var editor = new CtlEditComment(core, trade);
            var form = new NForm
            {
                Size = new Size(500, 400),
                FormBorderStyle = NFormBorderStyle.SizableToolWindow,
                MinimizeBox = false,
                MaximizeBox = false,
                ControlBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                ShowIcon = false
            };
            // Only a close with no dialog result set is checked here; a close that already carries
            // a result passes straight through.
            form.FormClosing += (x, xe) =>
            {
                if (form.DialogResult != DialogResult.None) return;

                var rtf = editor.RTF;
                // Plain string equality against the stored comment, so any difference in the RTF
                // text counts as a change and triggers the prompt.
                var notChanged = string.Equals(rtf, trade.Comment);
                if (!notChanged)
                {
                    var yesno = form.MessageBox(Strings.MessageBoxDiscardTradeCommentChangesQ,
                        Strings.DialogTitleDiscardChangesQ, NMessageBoxButtons.YesNo, NMessageBoxIcon.Question);
                    // Answering no cancels the close, so the dialog stays open with the edits
                    // intact.
                    if (!yesno) { xe.Cancel = true; return; }
                }

                // Marking the close as Cancel makes ShowDialog below return Cancel, so the method
                // returns null.
                form.DialogResult = DialogResult.Cancel;
            };

            editor.Parent = form;
            editor.Dock = DockStyle.Fill;

            // Only a result of OK returns the editor's RTF; every other result yields null.
            var ok = form.ShowDialog() == DialogResult.OK;
            return ok ? editor.RTF : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            rtfComment = new RTFEditor();
            rtfComment.Dock = DockStyle.Fill;
            Controls.Add(rtfComment);
        }

        #endregion
    }
}
