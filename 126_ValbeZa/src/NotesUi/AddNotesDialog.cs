using System.Windows.Forms;

using ValbeZa.Plugins;

namespace NotesUi
{
    /// <summary>
    /// Dialog for a new note: the ticker of its instrument, its timestamp and its text.
    /// </summary>
    internal sealed class AddNotesDialog : Form
    {
        private readonly ICore _core;

        internal readonly TextBox tbTicker = new TextBox { Name = "tbTicker", Left = 90, Top = 10, Width = 280 };
        internal readonly TextBox tbTimestamp = new TextBox { Name = "tbTimestamp", Left = 90, Top = 40, Width = 280 };
        internal readonly TextBox tbNotesText = new TextBox { Name = "tbNotesText", Left = 90, Top = 70, Width = 280, Height = 120, Multiline = true };

        public AddNotesDialog(ICore core)
        {
            _core = core;

            Text = "New note";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(380, 235);

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 214, Top = 200 };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 295, Top = 200 };
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[]
            {
                new Label { Text = "Ticker", Left = 10, Top = 13, AutoSize = true }, tbTicker,
                new Label { Text = "Timestamp", Left = 10, Top = 43, AutoSize = true }, tbTimestamp,
                new Label { Text = "Note", Left = 10, Top = 73, AutoSize = true }, tbNotesText,
                btnOk, btnCancel
            });
        }
    }
}
