using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ConnectParams;

/// <summary>
/// Settings panel for login, password, demo or real account and connection choice.
/// </summary>
internal sealed class ForexConnectParamsControl : DatafeedConnectParamsControlBase
{
	private IContainer components;

	private TableLayoutPanel tableLayoutPanel;

	private Panel panel;

	private NTextBox loginTextBox;

	private NTextBox passwordTextBox;

	private AlroniaRadioButton demoRadioButton;

	private AlroniaRadioButton realRadioButton;

	private AlroniaComboBox connectionComboBox;

	private NCheckBox optionCheckBox;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ForexConnectParamsControl()
	{
	}

	/// <summary>
	/// The getter always returns null and the setter does nothing here.
	/// </summary>
	public override DatafeedConnectParameters ConnectParameters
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

	/// <summary>
	/// Always reports the entered settings as valid.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool CheckIsValid()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SetUpDefaults(AccountConnection accConnection)
	{
	}

	/// <summary>
	/// Shared filter, currently returning null.
	/// </summary>
	public static IInstrumentsFilter InstrumentFilter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnClosing(AccountConnection accConnectionOld, AccountConnection accConnectionNew)
	{
	}

	/// <summary>
	/// Always asks for the disclaimer to be shown when the settings are finished.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool ShowFinishDisclaimer()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
	}

	/// <summary>
	/// Designer setup for the layout panel and input controls.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
	}
}
