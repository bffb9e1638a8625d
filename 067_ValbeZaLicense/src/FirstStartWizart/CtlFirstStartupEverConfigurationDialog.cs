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
	/// <summary>
	/// Hosts the first-start wizard: holds the step panels, swaps the current one into the content
	/// area and drives the Next, Back and Cancel buttons from each step's settings.
	/// </summary>
	public class CtlFirstStartupEverConfigurationDialog : AlroniaBaseUserControl
	{
		private readonly CtlRequestStartAccounts requestStartAccountsPanel;

		private readonly CtlLoginOrRegister loginOrRegisterPanel;

		private readonly WizartStepPanel professionalUserWarningPanel;

		private readonly WizartStepPanel finalPanel;

		private EventHandler<ClosingEventArgs> nextClicked;

		/// <summary>
		/// Raised with a false ClosingEventArgs when registration fails, so listeners know the step
		/// did not advance.
		/// </summary>
		public EventHandler<ClosingEventArgs> TryGoNext;

		private Size initialSize;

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

		private WizartStepPanel CurrentPanel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public event EventHandler<ClosingEventArgs> NextClicked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		private string DisplayMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		private ICore Core
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlFirstStartupEverConfigurationDialog(ICore core)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClosing(ref bool cancel)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClosed()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnNextButtonClick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnBackButtonClick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnValidationChanged(object sender, bool? isValid)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnTermsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPrivacyLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearControls(Control.ControlCollection controls)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyNavButtonSettings(Dictionary<DialogResult, NavButtonState> settings)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private NButton GetNavButton(KeyValuePair<DialogResult, NavButtonState> setting)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateNavButtons()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowCurrentPanel()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PerformNext()
		{
		}

		/// <summary>
		/// Order is request-accounts, then login-or-register, then either the professional warning
		/// or the final step; isLastStep is set when the returned panel is the last one shown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WizartStepPanel GetNextPanel(out bool isLastStep)
		{
			isLastStep = false;
			// With no current panel, the current value (null) is returned unchanged.
			if (CurrentPanel == null)
			{
				CurrentPanel = CurrentPanel;
				return CurrentPanel;
			}
			if (CurrentPanel == requestStartAccountsPanel)
			{
				// This flag is set even though later steps can still follow the login-or-register
				// panel.
				isLastStep = true;
				return loginOrRegisterPanel;
			}
			if (CurrentPanel == loginOrRegisterPanel)
			{
				// Only registration contacts the server; choosing login goes straight to the final
				// step without a window resize.
				if (loginOrRegisterPanel.NeedRegister)
				{
					// The wait service stays in place only for the registration call and is
					// released before any resize or panel change.
					using (new WaitService(Program.MainForm!.Core))
					{
						if (!requestStartAccountsPanel.TryRegister(core, loginOrRegisterPanel.ProfessionalUser, out string text))
						{
							// On failure the reason is shown and null is returned, so the caller
							// stays on the current panel.
							SetDisplayMessage(text);
							this.TryGoNext(this, new ClosingEventArgs(value: false));
							return null;
						}
					}
					if (loginOrRegisterPanel.ProfessionalUser)
					{
						// The warning step is 120 pixels taller than the initial size, e.g.
						// 500x400 becomes 500x520.
						ChangeWindowSize(new Size(initialSize.Width, initialSize.Height + 120));
						return professionalUserWarningPanel;
					}
					// Called with no size, so a professional user's enlarged window can shrink
					// back when going to the final step.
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
			// Any panel not listed here, including the final one, has no next step.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PerformBack()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateLayout()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetDisplayMessage(string value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ChangeWindowSize(Size? newSize = null, bool hideStatus = false, bool hideToolbar = false)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenTermsAndConditions(ICore core, bool isPrivacyPolicy)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
