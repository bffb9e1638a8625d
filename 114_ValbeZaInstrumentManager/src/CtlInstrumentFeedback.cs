/*
 * Lets the user write a feedback message about one instrument and send it to the instruments
 * service, together with the activation key, the instrument's id and symbol, and a ';'-joined dump
 * of its main fields. The Send button starts disabled and is enabled only while the text box holds
 * text. A send shows the wait cursor during the call. It closes the host when the call succeeds
 * and otherwise shows the error in a message box. A toggle button shows or hides a label listing
 * the datafeed names of the instrument's mappings.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Servers;
using ValbeZa.Servers.Instruments;
using ValbeZa.SupportingClasses;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.InstrumentManager
{
    internal sealed class CtlInstrumentFeedback : AlroniaBaseUserControl
    {
        private readonly InstrumentManager _manager;
        private readonly IInstrument _instrument;
        private bool _isDatafeedInfoVisible;
        private IContainer components;
        private NTextBox messageTextBox;
        private AlroniaButton SendButton;
        private AlroniaButton SettingsButton;
        private System.Windows.Forms.Label DatafeedListLabel;
        private System.Windows.Forms.Label DatafeedList;

        public CtlInstrumentFeedback(InstrumentManager manager, IInstrument instrument)
        {
            _manager = manager;
            _instrument = instrument;
            InitializeComponent();
            base.Text = "Instrument Export";
            // Mappings are read only from a ValbeZa.Plugins.Instrument; any other instrument, or
            // null, gives an empty sequence and so an empty label. Mappings for feeds named A and
            // B give "A, B".
            this.DatafeedList.Text = string.Join(", ", ((instrument as ValbeZa.Plugins.Instrument)?.Mappings ?? Enumerable.Empty<InstrumentMapItem>()).Select(m => m.DatafeedName));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (base.WindowControlHost != null)
                base.WindowControlHost.WindowState = WindowState.Maximized;
            this.messageTextBox.Focus();
        }

        public override void OnClosing(ref bool cancel)
        {
            cancel = false;
        }

        private void messageTextBox_TextChanged(object sender, EventArgs e)
        {
            this.SendButton.Enabled = !string.IsNullOrEmpty(this.messageTextBox.Text);
        }

        private async void SendButton_Click(object sender, EventArgs e)
        {
            await this.SendMessage(this.messageTextBox.Text);
        }

        private async Task SendMessage(string message)
        {
            try
            {
                // The client is created inside the outer try, so a failure to create it is
                // reported in the same message box as a failed send.
                ValbeZaInstrumentsServiceClient client = ConnectionsEx.CreateInstrumentsClient(_manager.Core);
                try
                {
                    base.UseWaitCursor = true;
                    // With a null instrument the id, symbol and dump are all null, and the id is
                    // also null for an instrument that is not a ValbeZa.Plugins.Instrument. The
                    // dump holds symbol, name, type, exchange, currency, tick size and point
                    // value, in that order.
                    await client.SendInstrumentFeedbackAsync(Tokens.Single, new InstrumentFeedbackParams
                    {
                        ActivationKey = _manager.Core.LicenseValidator?.ActivationKey,
                        InstrumentId = (_instrument as ValbeZa.Plugins.Instrument)?.Id,
                        Symbol = _instrument?.Symbol,
                        InstrumentDump = _instrument == null ? null : string.Join(";", _instrument.Symbol, _instrument.Name, _instrument.InstrumentType,
                            _instrument.Exchange, _instrument.Currency, _instrument.TickSize, _instrument.PointValue),
                        Message = message
                    });
                }
                finally
                {
                    // Reset in finally so a failing call does not leave the wait cursor on.
                    base.UseWaitCursor = false;
                }
                // Reached only when the call returned without an exception; after a failure the
                // control stays open with the message intact for another try.
                base.ControlHost?.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "An error occurred while sending feedback: " + ex.Message, "Send Feedback - Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SettingsButton_Click(object sender, EventArgs e)
        {
            // Each click flips the flag, and the button text and both labels follow it, starting
            // from the hidden state set in InitializeComponent.
            this._isDatafeedInfoVisible = this._isDatafeedInfoVisible == false;
            this.SettingsButton.Text = (this._isDatafeedInfoVisible ? "Hide Datafeed" : "Show Datafeed");
            this.DatafeedList.Visible = this._isDatafeedInfoVisible;
            this.DatafeedListLabel.Visible = this._isDatafeedInfoVisible;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.messageTextBox = new NTextBox();
            this.SendButton = new AlroniaButton();
            this.SettingsButton = new AlroniaButton();
            this.DatafeedListLabel = new System.Windows.Forms.Label();
            this.DatafeedList = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.messageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.messageTextBox.Location = new System.Drawing.Point(12, 12);
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(460, 200);
            this.messageTextBox.TabIndex = 0;
            this.messageTextBox.TextChanged += new EventHandler(this.messageTextBox_TextChanged);

            this.DatafeedListLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.DatafeedListLabel.AutoSize = true;
            this.DatafeedListLabel.Location = new System.Drawing.Point(12, 222);
            this.DatafeedListLabel.Name = "DatafeedListLabel";
            this.DatafeedListLabel.Text = "Datafeeds:";
            this.DatafeedListLabel.TabIndex = 1;
            this.DatafeedListLabel.Visible = false;

            this.DatafeedList.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DatafeedList.Location = new System.Drawing.Point(12, 242);
            this.DatafeedList.Name = "DatafeedList";
            this.DatafeedList.Size = new System.Drawing.Size(460, 40);
            this.DatafeedList.TabIndex = 2;
            this.DatafeedList.Visible = false;

            this.SettingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.SettingsButton.Location = new System.Drawing.Point(12, 292);
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new System.Drawing.Size(110, 26);
            this.SettingsButton.TabIndex = 3;
            this.SettingsButton.Text = "Show Datafeed";
            this.SettingsButton.Click += new EventHandler(this.SettingsButton_Click);

            this.SendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.SendButton.Enabled = false;
            this.SendButton.Location = new System.Drawing.Point(362, 292);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(110, 26);
            this.SendButton.TabIndex = 4;
            this.SendButton.Text = "Send";
            this.SendButton.Click += new EventHandler(this.SendButton_Click);

            this.Controls.Add(this.messageTextBox);
            this.Controls.Add(this.DatafeedListLabel);
            this.Controls.Add(this.DatafeedList);
            this.Controls.Add(this.SettingsButton);
            this.Controls.Add(this.SendButton);
            this.Name = "CtlInstrumentFeedback";
            this.Size = new System.Drawing.Size(484, 330);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
