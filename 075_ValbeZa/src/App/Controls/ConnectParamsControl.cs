using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Controls
{
	/// <summary>
	/// Settings panel for the connection parameters shown when the account is set up.
	/// </summary>
	internal class ConnectParamsControl : DatafeedConnectParamsControlBase
	{
		/// <summary>
		/// Holds the components created by InitializeComponent so Dispose can release them.
		/// </summary>
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private Panel panel;
		private NCheckBox firstCheckBox;
		private NTextBox firstTextBox;
		private NTextBox secondTextBox;
		private AlroniaRadioButton firstRadioButton;
		private AlroniaRadioButton secondRadioButton;
		private AlroniaRadioButton thirdRadioButton;
		private NCheckBox secondCheckBox;
		private NNumericUpDown firstNumericUpDown;
		private NNumericUpDown secondNumericUpDown;
		private NCheckBox thirdCheckBox;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ConnectParamsControl()
		{
		}

		/// <summary>
		/// Reads which of the three radio buttons is checked as a quotes method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private GetQuotesMethod GetSelectedQuotesMethod()
		{
			return default(GetQuotesMethod);
		}

		/// <summary>
		/// Checks the radio button that matches the given quotes method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetSelectedQuotesMethod(GetQuotesMethod method)
		{
		}

		/// <summary>
		/// Moves connection parameters between the controls on this panel and the platform.
		/// </summary>
		public override DatafeedConnectParameters ConnectParameters
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Returns true when the entered parameters can be used to connect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool CheckIsValid()
		{
			return true;
		}

		/// <summary>
		/// Fills the controls with default values for the given account connection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void SetUpDefaults(AccountConnection accountConnection)
		{
		}

		/// <summary>
		/// Builds the instruments filter that the manager can offer as its default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static IInstrumentsFilter CreateInstrumentsFilter()
		{
			return null;
		}

		/// <summary>
		/// Called when the panel closes, with the connection before and after editing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnClosing(AccountConnection oldConnection, AccountConnection newConnection)
		{
		}

		/// <summary>
		/// Returns true, so the disclaimer is shown when the setup finishes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ShowFinishDisclaimer()
		{
			return true;
		}

		/// <summary>
		/// Releases the components container when disposing, as the designer pattern requires.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
