/*
 * Provides the wizard step where the user chooses login or registration and, for a registration,
 * professional or private use. Each radio button change refreshes the description and enables the
 * user-type group, then calls the base NotifyIfValid. The dialog reads NeedRegister and
 * ProfessionalUser when Next is pressed.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.License.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.License.FirstStartWizart
{
	public class CtlLoginOrRegister : WizartStepPanel
	{
		private IContainer components;

		private AlroniaRadioButton loginRadioButton;

		private AlroniaRadioButton registerRadioButton;

		private Label descriptionLabel;

		private TableLayoutPanel mainTableLayoutPanel;

		private TableLayoutPanel userTypeTableLayoutPanel;

		private AlroniaRadioButton professionalRadioButton;

		private AlroniaRadioButton privateRadioButton;

		/// <summary>
		/// The setter checks one button of the pair and unchecks the other, so exactly one of them
		/// is checked afterwards.
		/// </summary>
		public bool NeedRegister
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return registerRadioButton.Checked; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { registerRadioButton.Checked = value; loginRadioButton.Checked = !value; }
		}

		/// <summary>
		/// The setter works the same way for the professional and private pair.
		/// </summary>
		public bool ProfessionalUser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return professionalRadioButton.Checked; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { professionalRadioButton.Checked = value; privateRadioButton.Checked = !value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlLoginOrRegister(ICore core, CtlFirstStartupEverConfigurationDialog ctlFirstStart)
			: base(core, ctlFirstStart)
		{
		    InitializeComponent();
		    Text = Resources.Str_CtlLoginOrRegister_SetupYourValbeZa;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
		    base.OnLoad(e);
		    UpdateControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
		    base.OnVisibleChanged(e);
		    if (Visible)
		    	UpdateControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateControls()
		{
		    // The user type matters only for a registration.
		    userTypeTableLayoutPanel.Enabled = registerRadioButton.Checked;
		    descriptionLabel.Text = HasSelection() ? Resources.Str_CtlRequestStartAccounts_PleaseRegisterOrLoginInto_TY : Resources.Str_CtlLoginOrRegister_PleaseSelect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool? IsValid()
		{
		    // Nullable result: null while nothing is chosen yet.
		    if (!loginRadioButton.Checked && !registerRadioButton.Checked)
		    	return null;
		    // From here on it is true for a login, and true for a registration only once a user
		    // type is chosen.
		    return HasSelection();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanGoNext()
		{
		    // Unlike IsValid this is never null: having no choice at all counts as false.
		    return HasSelection();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HasSelection()
		{
		    // A registration needs the user type as well.
		    return loginRadioButton.Checked || registerRadioButton.Checked && (professionalRadioButton.Checked || privateRadioButton.Checked);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Dictionary<DialogResult, NavButtonState> GetNavButtonSettings()
		{
		    return base.GetNavButtonSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
		{
		    UpdateState();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateState()
		{
		    UpdateControls();
		    NotifyIfValid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		    if (disposing)
		    	components?.Dispose();
		    base.Dispose(disposing);
		}

		/// <summary>
		/// All four radio buttons share one CheckedChanged handler. Switching within a group raises
		/// it for both buttons, so UpdateState runs twice per click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		    components = new Container();
		    descriptionLabel = new Label { Dock = DockStyle.Fill, AutoSize = true };
		    loginRadioButton = new AlroniaRadioButton { AutoSize = true, Text = Resources.Str_CtlRequestStartAccounts_YouHaveLicenseKey };
		    registerRadioButton = new AlroniaRadioButton { AutoSize = true, Text = Resources.Str_CtlRequestStartAccounts_RegisterInAlroniaWorld };
		    professionalRadioButton = new AlroniaRadioButton { AutoSize = true, Text = Resources.Str_CtlDemoQuestionAtAndromedaSatisfaction_Reason_Only4Professional };
		    privateRadioButton = new AlroniaRadioButton { AutoSize = true, Text = Resources.Str_CtlLoginOrRegister_PrivateUser };
		    foreach (var button in new[] { loginRadioButton, registerRadioButton, professionalRadioButton, privateRadioButton })
		    	button.CheckedChanged += OnRadioButtonCheckedChanged;
		    // The user type is a group of its own, apart from login or register.
		    userTypeTableLayoutPanel = new TableLayoutPanel { AutoSize = true, ColumnCount = 1, Padding = new Padding(20, 0, 0, 0) };
		    userTypeTableLayoutPanel.Controls.Add(professionalRadioButton);
		    userTypeTableLayoutPanel.Controls.Add(privateRadioButton);
		    mainTableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
		    mainTableLayoutPanel.Controls.Add(descriptionLabel);
		    mainTableLayoutPanel.Controls.Add(loginRadioButton);
		    mainTableLayoutPanel.Controls.Add(registerRadioButton);
		    mainTableLayoutPanel.Controls.Add(userTypeTableLayoutPanel);
		    Controls.Add(mainTableLayoutPanel);
		}
	}
}
