/*
 * Edits the connection settings for this broker in a WinForms control: a login, a masked password,
 * and two check boxes that mark the connection as a datafeed and as a broker. The
 * ConnectParameters getter builds a fresh parameter set from the controls each time it is read,
 * while the setter loads a saved set back into them. SetUpDefaults checks both boxes for a new
 * connection.
 */
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using NTextBox = Nevron.UI.WinForm.Controls.NTextBox;
using NCheckBox = Nevron.UI.WinForm.Controls.NCheckBox;

namespace ValbeZa.TordeLin
{
    public class CtlTordeLinParams : DatafeedConnectParamsControlBase
    {
        private System.ComponentModel.IContainer components;
        private Panel panelMain;
        private NTextBox textBoxFirst;
        private NTextBox textBoxSecond;
        private Label labelFirst;
        private Label labelSecond;
        private NCheckBox checkBoxFirst;
        private NCheckBox checkBoxSecond;

        public CtlTordeLinParams()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The login and password the wrapper logs in with, and whether the connection serves data
        /// and trades.
        /// </summary>
        public override DatafeedConnectParameters ConnectParameters
        {
            // Only the login is trimmed, so leading or trailing spaces in a password are kept;
            // changes to the returned collection do not reach the controls.
            get => new DatafeedConnectParameters
            {
                { TordeLinDatafeed.LoginParameter, textBoxFirst.Text.Trim() },
                { TordeLinDatafeed.PasswordParameter, textBoxSecond.Text },
                { DatafeedConnectParameters.IsActiveDatafeedProviderKey, checkBoxFirst.Checked },
                { DatafeedConnectParameters.IsActiveBrokerKey, checkBoxSecond.Checked }
            };
            set
            {
                // A null set leaves whatever the controls already show.
                if (value == null)
                {
                    return;
                }
                object login, password, datafeed, broker;
                // A missing key empties the box; a stored value that is not a string becomes null
                // through the as cast.
                textBoxFirst.Text = value.TryGetValue(TordeLinDatafeed.LoginParameter, out login) ? login as string : string.Empty;
                textBoxSecond.Text = value.TryGetValue(TordeLinDatafeed.PasswordParameter, out password) ? password as string : string.Empty;
                // A missing flag counts as checked; a present flag checks the box only when it
                // holds a boxed bool true, so false, null or the string "true" leave it unchecked.
                checkBoxFirst.Checked = !value.TryGetValue(DatafeedConnectParameters.IsActiveDatafeedProviderKey, out datafeed) || true.Equals(datafeed);
                checkBoxSecond.Checked = !value.TryGetValue(DatafeedConnectParameters.IsActiveBrokerKey, out broker) || true.Equals(broker);
            }
        }

        /// <summary>
        /// No input is rejected, so an empty login passes.
        /// </summary>
        public override bool CheckIsValid()
        {
            return true;
        }

        /// <summary>
        /// Returning true matches NeedShowDisclaimer on TordeLinDatafeedManager, so both report
        /// that a disclaimer is shown.
        /// </summary>
        public override bool ShowFinishDisclaimer()
        {
            return true;
        }

        public override void SetUpDefaults(AccountConnection connection)
        {
            checkBoxFirst.Checked = true;
            checkBoxSecond.Checked = true;
        }

        /// <summary>
        /// Getter-only static property: it can be assigned only from static initialization of this
        /// class. TordeLinDatafeedManager.DefaultInstrumentFilter returns this same value.
        /// </summary>
        public static IInstrumentsFilter DefaultInstrumentsFilter { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelMain = new Panel { Dock = DockStyle.Fill };
            labelFirst = new Label { Text = "Login", Dock = DockStyle.Top, Height = 18 };
            textBoxFirst = new NTextBox { Dock = DockStyle.Top };
            labelSecond = new Label { Text = "Password", Dock = DockStyle.Top, Height = 18 };
            textBoxSecond = new NTextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };
            checkBoxFirst = new NCheckBox { Text = "Use as datafeed", Dock = DockStyle.Top };
            checkBoxSecond = new NCheckBox { Text = "Use as broker", Dock = DockStyle.Top };
            // Docked to the top in reverse order, so they stand from top to bottom as listed above.
            panelMain.Controls.AddRange(new Control[] { checkBoxSecond, checkBoxFirst, textBoxSecond, labelSecond, textBoxFirst, labelFirst });
            Controls.Add(panelMain);
        }
    }
}
