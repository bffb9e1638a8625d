/*
 * Runs a first-start wizard: a control that shows one step panel at a time in contentPanel, with
 * Cancel, Back and Next buttons and terms and privacy links below it. The four step panels are
 * built once in the constructor and live as long as the dialog. Next first lets NextClicked
 * subscribers veto the move. PerformNext then asks GetNextPanel for the following step, which may
 * run the registration, and pushes the panel being left onto a stack that Back pops. Each panel
 * decides its own button states, and a panel's StateChanged updates them only while that panel is
 * shown. Finishing on the final step closes the host form with OK.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.DataAccessLayer.SqlDBAccess;
using ValbeZa.License.Properties;
using ValbeZa.Plugins;
using ValbeZa.Presentation.Services;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.License.FirstStartWizart
{
	public class CtlFirstStartupEverConfigurationDialog : AlroniaBaseUserControl
	{
		/// <summary>
		/// Created once and reused, so a panel left by Next keeps its entries when Back returns to
		/// it.
		/// </summary>
		private readonly CtlRequestStartAccounts requestStartAccountsPanel;

		private readonly CtlLoginOrRegister loginOrRegisterPanel;

		private readonly WizartStepPanel professionalUserWarningPanel;

		private readonly WizartStepPanel finalPanel;

		/// <summary>
		/// Backs NextClicked; a subscriber that sets Cancel on the args keeps the wizard on the
		/// current step.
		/// </summary>
		private EventHandler<ClosingEventArgs> nextClicked;

		/// <summary>
		/// Raised by GetNextPanel after a failed registration, with a ClosingEventArgs built from
		/// false.
		/// </summary>
		public EventHandler<ClosingEventArgs> TryGoNext;

		/// <summary>
		/// The 560×420 size set by InitializeComponent; ChangeWindowSize falls back to it, and the
		/// professional warning step adds 120 to its height.
		/// </summary>
		private Size initialSize;

		/// <summary>
		/// When true, closing skips the confirmation question.
		/// </summary>
		private bool isResetMode;

		private readonly ICore core;

		private IContainer components;

		private AlroniaButton nextButton;

		private AlroniaButton backButton;

		private AlroniaButton cancelButton;

		private Label messageLabel;

		private Label titleLabel;

		private AlroniaLinkLabel termsLinkLabel;

		private AlroniaLinkLabel privacyLinkLabel;

		private TableLayoutPanel tableLayoutPanel;

		private Panel contentPanel;

		/// <summary>
		/// Null until the first OnLoad picks requestStartAccountsPanel.
		/// </summary>
		private WizartStepPanel currentPanel;

		/// <summary>
		/// The steps gone through, for Back.
		/// </summary>
		private readonly Stack<WizartStepPanel> previousPanels = new Stack<WizartStepPanel>();

		private WizartStepPanel CurrentPanel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return currentPanel; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { currentPanel = value; }
		}

		public event EventHandler<ClosingEventArgs> NextClicked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add { nextClicked += value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove { nextClicked -= value; }
		}

		private string DisplayMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return messageLabel.Text; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { messageLabel.Text = value; }
		}

		private ICore Core
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return core; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlFirstStartupEverConfigurationDialog(ICore core)
		{
		    this.core = core;
		    InitializeComponent();
		    initialSize = Size;
		    requestStartAccountsPanel = new CtlRequestStartAccounts(core, this);
		    loginOrRegisterPanel = new CtlLoginOrRegister(core, this);
		    professionalUserWarningPanel = new CtlProfessionalUserWarning(core, this);
		    finalPanel = new WizartStepPanel(core, this) { Text = Resources.Str_CtlRequestStartAccounts_ThanksForJoin };
		    // Every step reports changes through StateChanged; OnClosed unsubscribes the same four
		    // panels.
		    foreach (var panel in new[] { requestStartAccountsPanel, loginOrRegisterPanel, professionalUserWarningPanel, finalPanel })
		    	panel.StateChanged += OnValidationChanged;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
		    base.OnLoad(e);
		    // A step that is already set is kept, so the wizard is reset to its first step only
		    // once.
		    if (CurrentPanel != null)
		    	return;
		    CurrentPanel = requestStartAccountsPanel;
		    ShowCurrentPanel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClosing(ref bool cancel)
		{
		    // Leaving before the last step asks first.
		    if (isResetMode || CurrentPanel == finalPanel)
		    	return;
		    // cancel stays true unless the user answers Yes, so No keeps the dialog open.
		    cancel = MessageBox.Show(this, Resources.Str_CtlFirstStartupEverConfigurationDialog_DoYouWantToCancelFirstSetup, Resources.Str_CtlFirstStartupEverConfigurationDialog_Cancel, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClosed()
		{
		    foreach (var panel in new[] { requestStartAccountsPanel, loginOrRegisterPanel, professionalUserWarningPanel, finalPanel })
		    	panel.StateChanged -= OnValidationChanged;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNextButtonClick(object sender, EventArgs e)
		{
		    var args = new ClosingEventArgs();
		    nextClicked?.Invoke(this, args);
		    // With no subscribers, Cancel stays false and the step always advances.
		    if (!args.Cancel)
		    	PerformNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
		    var form = FindForm();
		    // Does nothing when the control is not hosted on a form.
		    if (form != null)
		    {
		    	form.DialogResult = DialogResult.Cancel;
		    	form.Close();
		    }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBackButtonClick(object sender, EventArgs e)
		{
		    PerformBack();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnValidationChanged(object sender, bool? isValid)
		{
		    // Hidden panels raise StateChanged too; only the shown panel may change the buttons.
		    if (sender == CurrentPanel)
		    	UpdateNavButtons();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTermsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		    OpenTermsAndConditions(core, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPrivacyLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		    OpenTermsAndConditions(core, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearControls(Control.ControlCollection controls)
		{
		    // The step panels are kept for Back, so they are taken out and not disposed.
		    while (controls.Count > 0)
		    	controls.RemoveAt(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyNavButtonSettings(Dictionary<DialogResult, NavButtonState> settings)
		{
		    // A null dictionary leaves every button unchanged.
		    foreach (var setting in settings ?? new Dictionary<DialogResult, NavButtonState>())
		    {
		    	var button = GetNavButton(setting);
		    	if (button == null)
		    		continue;
		    	// A null Text keeps the current caption, but Enabled, Visible and the column are
		    	// always applied.
		    	button.Text = setting.Value.Text ?? button.Text;
		    	button.Enabled = setting.Value.Enabled;
		    	button.Visible = setting.Value.Visible;
		    	tableLayoutPanel.SetColumn(button, setting.Value.ColumnIndex);
		    }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private NButton GetNavButton(KeyValuePair<DialogResult, NavButtonState> setting)
		{
		    // OK stands for Next, Retry for Back and Cancel for Cancel; any other key has no
		    // button and is skipped by the caller.
		    switch (setting.Key)
		    {
		    	case DialogResult.OK:
		    		return nextButton;
		    	case DialogResult.Retry:
		    		return backButton;
		    	case DialogResult.Cancel:
		    		return cancelButton;
		    	default:
		    		return null;
		    }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateNavButtons()
		{
		    if (CurrentPanel == null)
		    	return;
		    ApplyNavButtonSettings(CurrentPanel.GetNavButtonSettings());
		    // The &= can only turn Back off, never on: on the first step the stack is empty, so
		    // Back stays disabled even if the panel allows it.
		    backButton.Enabled &= previousPanels.Count > 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowCurrentPanel()
		{
		    ClearControls(contentPanel.Controls);
		    contentPanel.Controls.Add(CurrentPanel);
		    CurrentPanel.Visible = true;
		    // The title shows the panel's Text, which each step sets when it is constructed.
		    titleLabel.Text = CurrentPanel.Text;
		    UpdateNavButtons();
		    UpdateLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PerformNext()
		{
		    // The last step finishes the wizard.
		    if (CurrentPanel == finalPanel)
		    {
		    	var form = FindForm();
		    	if (form != null)
		    	{
		    		form.DialogResult = DialogResult.OK;
		    		form.Close();
		    	}
		    	return;
		    }
		    // Clears the previous attempt's message, such as a registration error; a new failure
		    // inside GetNextPanel sets a fresh one.
		    SetDisplayMessage(null);
		    var previous = CurrentPanel;
		    // This call can run the registration. A null result keeps the current step shown.
		    var next = GetNextPanel(out _);
		    if (next == null)
		    	return;
		    // The next step receives the panel being left before it is displayed.
		    next.PassResult(previous);
		    // Pushed only once the move has succeeded, so the stack holds exactly the steps behind
		    // the one shown.
		    previousPanels.Push(previous);
		    CurrentPanel = next;
		    ShowCurrentPanel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizartStepPanel GetNextPanel(out bool isLastStep)
		{
			isLastStep = false;
			// No step is chosen before OnLoad, so the result is null.
			if (CurrentPanel == null)
			{
				CurrentPanel = CurrentPanel;
				return CurrentPanel;
			}
			if (CurrentPanel == requestStartAccountsPanel)
			{
				isLastStep = true;
				return loginOrRegisterPanel;
			}
			if (CurrentPanel == loginOrRegisterPanel)
			{
				// Registration runs only when Register was chosen; a login skips it.
				if (loginOrRegisterPanel.NeedRegister)
				{
					using (new WaitService(Program.MainForm!.Core))
					{
						// On failure, text holds the reason. It is shown in the message label, and
						// the null result keeps the user on this step.
						if (!requestStartAccountsPanel.TryRegister(core, loginOrRegisterPanel.ProfessionalUser, out string text))
						{
							SetDisplayMessage(text);
							this.TryGoNext(this, new ClosingEventArgs(value: false));
							return null;
						}
					}
					if (loginOrRegisterPanel.ProfessionalUser)
					{
						// Example: from the 560×420 base, the warning step gets a client area of
						// 560×540.
						ChangeWindowSize(new Size(initialSize.Width, initialSize.Height + 120));
						return professionalUserWarningPanel;
					}
					ChangeWindowSize();
					isLastStep = true;
					return finalPanel;
				}
				isLastStep = true;
				return finalPanel;
			}
			if (CurrentPanel == professionalUserWarningPanel)
			{
				isLastStep = true;
				return finalPanel;
			}
			// Reached for finalPanel, which PerformNext handles before calling here, and for any
			// panel the chain does not know.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PerformBack()
		{
		    // On the first step there is nothing to go back to, so Back does nothing.
		    if (previousPanels.Count == 0)
		    	return;
		    SetDisplayMessage(null);
		    CurrentPanel = previousPanels.Pop();
		    // Any step reached by Back gets the base size, which undoes the taller layout of the
		    // warning step.
		    ChangeWindowSize();
		    ShowCurrentPanel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLayout()
		{
		    // The message label takes up room only while it has text.
		    messageLabel.Visible = !string.IsNullOrEmpty(DisplayMessage);
		    PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDisplayMessage(string value)
		{
		    DisplayMessage = value;
		    UpdateLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ChangeWindowSize(Size? newSize = null, bool hideStatus = false, bool hideToolbar = false)
		{
		    // On a form the size is applied as client area; otherwise it becomes the control's own
		    // size.
		    var size = newSize ?? initialSize;
		    var form = FindForm();
		    if (form != null)
		    	form.ClientSize = size;
		    else
		    	Size = size;
		    // hideStatus hides the message even when it has text; hideToolbar hides the links and
		    // buttons together.
		    messageLabel.Visible = !hideStatus && !string.IsNullOrEmpty(DisplayMessage);
		    tableLayoutPanel.Visible = !hideToolbar;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenTermsAndConditions(ICore core, bool isPrivacyPolicy)
		{
		    // The pages' addresses come from the client configuration's help resources.
		    var help = core?.ConfigurationManager?.GetConfiguration()?.HelpResources;
		    // A missing link anywhere along the chain leaves url empty, and nothing opens.
		    var url = (isPrivacyPolicy ? help?.PrivacyPolicy : help?.TermsAndConditions)?.GetLink(core)?.Url;
		    if (string.IsNullOrEmpty(url))
		    	return;
		    try
		    {
		    	// A failure to open the page is logged as a warning and not shown to the user.
		    	System.Diagnostics.Process.Start(url);
		    }
		    catch (Exception e)
		    {
		    	core.Log?.Info(InfoLogLevel.Warning, "First start", "The page {0} can't be opened ({1})", url, e.Message);
		    }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		    // Panels other than the one in contentPanel are not child controls, so they are
		    // disposed here explicitly.
		    if (disposing)
		    {
		    	components?.Dispose();
		    	foreach (var panel in new[] { requestStartAccountsPanel, loginOrRegisterPanel, professionalUserWarningPanel, finalPanel })
		    		panel?.Dispose();
		    }
		    base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the title at the top, the step in the middle and the message above a two-row
		/// bar. Row 0 of the bar holds the links; row 1 holds Cancel, Back and Next in columns 0, 2
		/// and 3, and column 1 takes the spare width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		    components = new Container();
		    titleLabel = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Padding = new Padding(8, 8, 8, 0) };
		    contentPanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(8) };
		    messageLabel = new Label { Dock = DockStyle.Bottom, Height = 48, ForeColor = Color.DarkRed, Padding = new Padding(8, 0, 8, 0), Visible = false };
		    termsLinkLabel = new AlroniaLinkLabel { AutoSize = true, Text = Resources.Str_CtlFirstStartupEverConfigurationDialog_TermsAndConditions };
		    privacyLinkLabel = new AlroniaLinkLabel { AutoSize = true, Text = Resources.Str_CtlRequestDemo_DataPrivacyPolicyTitle };
		    termsLinkLabel.LinkClicked += OnTermsLinkClicked;
		    privacyLinkLabel.LinkClicked += OnPrivacyLinkClicked;
		    cancelButton = new AlroniaButton { Text = Resources.Str_CtlFirstStartupEverConfigurationDialog_Cancel, Anchor = AnchorStyles.Left };
		    backButton = new AlroniaButton { Text = Resources.CtlFirstStartupEverConfigurationDialog_GoToBack, Anchor = AnchorStyles.Right };
		    nextButton = new AlroniaButton { Text = Resources.Str_CtlFirstStartupEverConfigurationDialog_GoToNext, Anchor = AnchorStyles.Right };
		    cancelButton.Click += OnCancelButtonClick;
		    backButton.Click += OnBackButtonClick;
		    nextButton.Click += OnNextButtonClick;
		    tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 64, ColumnCount = 4, RowCount = 2 };
		    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
		    tableLayoutPanel.Controls.Add(termsLinkLabel, 0, 0);
		    tableLayoutPanel.Controls.Add(privacyLinkLabel, 1, 0);
		    tableLayoutPanel.Controls.Add(cancelButton, 0, 1);
		    tableLayoutPanel.Controls.Add(backButton, 2, 1);
		    tableLayoutPanel.Controls.Add(nextButton, 3, 1);
		    SuspendLayout();
		    Controls.Add(contentPanel);
		    Controls.Add(messageLabel);
		    Controls.Add(tableLayoutPanel);
		    Controls.Add(titleLabel);
		    Size = new Size(560, 420);
		    ResumeLayout(false);
		}
	}
}
