using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using NTextBox = Nevron.UI.WinForm.Controls.NTextBox;
using NCheckBox = Nevron.UI.WinForm.Controls.NCheckBox;

namespace ValbeZa.TordeLin
{
    /// <summary>
    /// Connection-settings panel for this datafeed, with two text boxes, two check boxes and their
    /// labels inside one main panel.
    /// </summary>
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

        public override DatafeedConnectParameters ConnectParameters
        {
            get => default(DatafeedConnectParameters);
            set
            {
            }
        }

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
        }

        /// <summary>
        /// Getter-only static property: it can be assigned only from static initialization of this
        /// class. TordeLinDatafeedManager.DefaultInstrumentFilter returns this same value.
        /// </summary>
        public static IInstrumentsFilter DefaultInstrumentsFilter { get; }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
