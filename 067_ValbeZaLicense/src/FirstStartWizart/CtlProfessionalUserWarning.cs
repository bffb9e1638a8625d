using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.License.Properties;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.License.FirstStartWizart
{
	/// <summary>
	/// Wizard step shown only to users who register as professional users, placed between the
	/// login-or-register step and the final step.
	/// </summary>
	public class CtlProfessionalUserWarning : WizartStepPanel
	{
		private static readonly Regex EmailRegex;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel;

		private PictureBox pictureBox;

		private LinkLabel linkLabel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlProfessionalUserWarning(ICore core, CtlFirstStartupEverConfigurationDialog ctlFirstStart)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Dictionary<DialogResult, NavButtonState> GetNavButtonSettings()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FormatMessage(string text)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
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

		/// <summary>
		/// Compiled once per type, so every instance shares the same regex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static CtlProfessionalUserWarning()
		{
			EmailRegex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)$", RegexOptions.Compiled);
		}
	}
}
