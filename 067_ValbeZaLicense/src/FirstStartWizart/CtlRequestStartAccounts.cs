using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.License.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.License.FirstStartWizart
{
	/// <summary>
	/// The wizard's first step: the user's name and e-mail address and the consent to the data privacy
	/// policy, with which TryRegister asks the main service for the user's start accounts.
	/// </summary>
	public class CtlRequestStartAccounts : WizartStepPanel
	{
		private static readonly Regex EmailRegex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)$");

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel;

		private AlroniaTextBox nameTextBox;

		private AlroniaTextBox emailTextBox;

		private AlroniaCheckBox acceptPrivacyCheckBox;

		public CtlRequestStartAccounts(ICore core, CtlFirstStartupEverConfigurationDialog ctlFirstStart)
			: base(core, ctlFirstStart)
		{
			InitializeComponent();
			Text = Resources.Str_CtlRequestStartAccounts_RequestingNewDemoAccount;
		}

		public string UserName
		{
			get { return nameTextBox.Text.Trim(); }
			set { nameTextBox.Text = value; }
		}

		public string Email
		{
			get { return emailTextBox.Text.Trim(); }
			set { emailTextBox.Text = value; }
		}

		public bool AcceptDataPrivacyPolicy
		{
			get { return acceptPrivacyCheckBox.Checked; }
			set { acceptPrivacyCheckBox.Checked = value; }
		}

		public override bool? IsValid()
		{
			return UserName.Length > 0 && EmailRegex.IsMatch(Email) && AcceptDataPrivacyPolicy;
		}

		public override bool CanGoNext()
		{
			return IsValid() == true;
		}

		/// <summary>
		/// Registers the user: the main service session logs in (with the licence's key, if one was entered) and
		/// asks for the user's start accounts. False, with the reason in text, when the service refuses or
		/// can't be reached.
		/// </summary>
		public bool TryRegister(ICore core, bool professionalUser, out string text)
		{
			var session = core.TelteNor;
			try
			{
				core.CheckLicenseAsync().Wait();
				if (session == null || session.ConnectionStatus != TelteNorConnectionStatus.Connected)
				{
					text = string.Format(Resources.Str_CtlRequestStartAccounts_ErrorDuringRequest, session?.ConnectionStatus ?? TelteNorConnectionStatus.Disconnected);
					Trace(text);
					return false;
				}

				var request = new TaskCompletionSource<AsyncOperationResult<bool>>();
				session.RequestTrialLicense(r => request.SetResult(r));
				var result = request.Task.Result;
				if (result.Exception != null || !result.Value)
				{
					text = string.Format(Resources.Str_CtlRequestStartAccounts_ErrorDuringRequest, result.Exception?.Message ?? session.ConnectionStatus.ToString());
					Trace(text);
					return false;
				}
			}
			catch (Exception e)
			{
				text = string.Format(Resources.Str_CtlRequestStartAccounts_ErrorDuringRequest, e.GetBaseException().Message);
				Trace(e);
				return false;
			}

			text = Resources.Str_CtlRequestStartAccounts_ThanksForJoin;
			return true;
		}

		private void OnInputChanged(object sender, EventArgs e)
		{
			NotifyIfValid();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components?.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			nameTextBox = new AlroniaTextBox { Dock = DockStyle.Fill };
			emailTextBox = new AlroniaTextBox { Dock = DockStyle.Fill };
			acceptPrivacyCheckBox = new AlroniaCheckBox { AutoSize = true, Text = Resources.Str_CtlRequestDemo_AcceptDataPrivacyPolicy };
			nameTextBox.TextChanged += OnInputChanged;
			emailTextBox.TextChanged += OnInputChanged;
			acceptPrivacyCheckBox.CheckedChanged += OnInputChanged;
			tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel.Controls.Add(new Label { AutoSize = true, Text = Resources.Str_CtlRequestStartAccounts_UserName }, 0, 0);
			tableLayoutPanel.Controls.Add(nameTextBox, 1, 0);
			tableLayoutPanel.Controls.Add(new Label { AutoSize = true, Text = Resources.Str_CtlRequestStartAccounts_Email }, 0, 1);
			tableLayoutPanel.Controls.Add(emailTextBox, 1, 1);
			tableLayoutPanel.Controls.Add(acceptPrivacyCheckBox, 1, 2);
			Controls.Add(tableLayoutPanel);
		}
	}
}
