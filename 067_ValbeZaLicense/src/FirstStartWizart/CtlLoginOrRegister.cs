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
	/// <summary>
	/// Step where the user chooses login or register and professional or private user type; the
	/// wizard reads NeedRegister and ProfessionalUser to pick the next step.
	/// </summary>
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
		/// When true, the wizard registers the user before moving on; when false, it goes straight
		/// to the final step.
		/// </summary>
		public bool NeedRegister
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Only used by the wizard when registering: true adds the professional warning step and
		/// the taller window.
		/// </summary>
		public bool ProfessionalUser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlLoginOrRegister(ICore core, CtlFirstStartupEverConfigurationDialog ctlFirstStart)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateControls()
		{
		}

		/// <summary>
		/// Nullable result, so a step can report a third state besides valid and invalid, which the
		/// wizard receives through its validation-changed handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool? IsValid()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanGoNext()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HasSelection()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Dictionary<DialogResult, NavButtonState> GetNavButtonSettings()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateState()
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
