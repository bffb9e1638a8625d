using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.AccountManager
{
    /// <summary>
    /// Creates an account connection: its datafeed or broker, its name and the datafeed's own connect parameters.
    /// </summary>
    internal sealed class FrmAccountConnectionCreate : Form
    {
        private readonly ICore _core;
        private readonly ComboBox _cmbManager = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly TextBox _txtName = new TextBox { Dock = DockStyle.Top };
        private readonly Panel _pnlParameters = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private IDatafeedConnectParamsControl _parametersControl;
        private string _managerName;

        public FrmAccountConnectionCreate(ICore core, IEnumerable<IDatafeedManager> managers, IDatafeedManager manager, string name)
        {
            _core = core;
            Text = "Add New Account";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(480, 420);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var ok = new Button { Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Accept();
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(_pnlParameters);
            Controls.Add(_txtName);
            Controls.Add(new Label { Text = "Name", Dock = DockStyle.Top, Height = 18 });
            Controls.Add(_cmbManager);
            Controls.Add(new Label { Text = "Datafeed / broker", Dock = DockStyle.Top, Height = 18 });
            Controls.Add(buttons);

            _cmbManager.DisplayMember = nameof(IDatafeedManager.Name);
            foreach (var item in managers)
                _cmbManager.Items.Add(item);
            _cmbManager.SelectedIndexChanged += (s, e) => ShowParameters();
            _txtName.Text = name ?? string.Empty;
            _cmbManager.SelectedItem = manager != null && _cmbManager.Items.Contains(manager) ? manager : _cmbManager.Items.Cast<object>().FirstOrDefault();
        }

        public AccountConnection AccountConnection { get; private set; }

        private IDatafeedManager Manager
        {
            get { return _cmbManager.SelectedItem as IDatafeedManager; }
        }

        private void ShowParameters()
        {
            _pnlParameters.Controls.Clear();
            _pnlParameters.AutoScrollMinSize = Size.Empty;
            // The name follows the chosen datafeed until the user types another.
            if (Manager != null && (string.IsNullOrEmpty(_txtName.Text) || _txtName.Text == _managerName))
                _txtName.Text = _managerName = Manager.Name;
            _parametersControl = Manager?.CreateConnectParamsControl();
            if (_parametersControl == null)
                return;
            _parametersControl.Core = _core;
            _parametersControl.SetUpDefaults(new AccountConnection { DatafeedManager = Manager, ConnectionName = _txtName.Text });
            var control = _parametersControl as Control;
            if (control != null)
            {
                // The panel scrolls to a control taller or wider than itself (Tradier's order polling lies below).
                _pnlParameters.AutoScrollMinSize = control.Size;
                control.Dock = DockStyle.Fill;
                _pnlParameters.Controls.Add(control);
            }
        }

        private void Accept()
        {
            var manager = Manager;
            if (manager == null || string.IsNullOrWhiteSpace(_txtName.Text) || _parametersControl != null && !_parametersControl.CheckIsValid())
                return;
            if (!AgreeToDisclaimer(manager))
                return;
            AccountConnection = new AccountConnection
            {
                ConnectionName = _txtName.Text.Trim(),
                DatafeedManager = manager,
                DatafeedParameters = _parametersControl?.ConnectParameters ?? new DatafeedConnectParameters(),
                IsActiveBroker = manager.IsBroker,
                IsActiveDataFeedProvider = manager.IsDatafeedProvider,
            };
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A datafeed that needs a disclaimer (and whose connect parameters show it at the finish) is connected
        /// only once the user agrees to it.
        /// </summary>
        private bool AgreeToDisclaimer(IDatafeedManager manager)
        {
            if ((manager as DatafeedManagerBase)?.NeedShowDisclaimer != true || _parametersControl != null && !_parametersControl.ShowFinishDisclaimer())
                return true;
            using (var form = new Form { Text = manager.Name, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                form.Controls.Add(new CtlAccountConnectionDisclaimer(manager.Name) { ShowButtons = true });
                return form.ShowDialog(this) == DialogResult.OK;
            }
        }
    }
}
