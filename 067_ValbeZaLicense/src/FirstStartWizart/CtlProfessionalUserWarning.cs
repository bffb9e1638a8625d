/*
 * Shows the warning step that follows a professional registration: a warning icon beside a message
 * that names the licence's e-mail address. When the address passes EmailRegex, that text becomes a
 * mailto link. The message is rebuilt each time the step becomes visible, and Back is switched off
 * here.
 */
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
	public class CtlProfessionalUserWarning : WizartStepPanel
	{
		private static readonly Regex EmailRegex;

		private IContainer components;

		private TableLayoutPanel tableLayoutPanel;

		private PictureBox pictureBox;

		private LinkLabel linkLabel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlProfessionalUserWarning(ICore core, CtlFirstStartupEverConfigurationDialog ctlFirstStart)
			: base(core, ctlFirstStart)
		{
		    InitializeComponent();
		    Text = Resources.Str_CtlDemoQuestionAtAndromedaSatisfaction_Reason_Only4Professional;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Dictionary<DialogResult, NavButtonState> GetNavButtonSettings()
		{
		    // The registration is done: no way back from here.
		    var settings = base.GetNavButtonSettings();
		    // Replaces only the Back entry, keeping its text and column, with both flags false.
		    // The base dictionary must contain a Retry key, or the indexer throws.
		    settings[DialogResult.Retry] = new NavButtonState(settings[DialogResult.Retry].Text, false, false, settings[DialogResult.Retry].ColumnIndex);
		    return settings;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
		    base.OnVisibleChanged(e);
		    if (Visible)
		    	linkLabel.Text = FormatMessage(Resources.Str_CtlRequestStartAccounts_WeCreatedAccountsForYou);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FormatMessage(string text)
		{
		    // The licence's e-mail address, when it is one, is named in the message and made its link.
		    var email = LicenseValidator?.UserEmail;
		    // A null resource falls back to "{0}", so the message is then just the address.
		    var message = string.Format(text ?? "{0}", email);
		    linkLabel.Links.Clear();
		    if (email != null && EmailRegex.IsMatch(email) && message.Contains(email))
		    	linkLabel.Links.Add(message.IndexOf(email, StringComparison.Ordinal), email.Length, "mailto:" + email);
		    return message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		    try
		    {
		    	// LinkData is the mailto string set in FormatMessage; a failure to start it is
		    	// only traced.
		    	System.Diagnostics.Process.Start((string)e.Link.LinkData);
		    }
		    catch (Exception ex)
		    {
		    	Trace(ex);
		    }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		    if (disposing)
		    	components?.Dispose();
		    base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		    components = new Container();
		    pictureBox = new PictureBox { Image = System.Drawing.SystemIcons.Warning.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize };
		    linkLabel = new LinkLabel { Dock = DockStyle.Fill };
		    linkLabel.LinkClicked += OnLinkClicked;
		    tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
		    tableLayoutPanel.Controls.Add(pictureBox, 0, 0);
		    tableLayoutPanel.Controls.Add(linkLabel, 1, 0);
		    Controls.Add(tableLayoutPanel);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CtlProfessionalUserWarning()
		{
			EmailRegex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,3})+)$", RegexOptions.Compiled);
		}
	}
}
