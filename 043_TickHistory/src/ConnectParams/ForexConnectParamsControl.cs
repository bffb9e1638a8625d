/*
 * Builds a WinForms settings panel for a ForexConnect connection. InitializeComponent lays out
 * login and password boxes and Demo/Real radio buttons in a two-column table. The
 * ConnectParameters property converts between those controls and a DatafeedConnectParameters set
 * keyed by ForexConnectDatafeed's login, password and demo keys. SetUpDefaults loads a saved
 * account's parameters through that same property, and CheckIsValid decides from the two text
 * boxes whether the input is complete.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.ForexConnect;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ConnectParams;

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
		InitializeComponent();
	}

	/// <summary>
	/// The login, the password and whether the Demo connection is used.
	/// </summary>
	public override DatafeedConnectParameters ConnectParameters
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The demo flag is written with bool.ToString(), so it is always "True" or "False",
			// which is the form the setter compares against.
			return new DatafeedConnectParameters
			{
				{ ForexConnectDatafeed.LoginKey, loginTextBox.Text },
				{ ForexConnectDatafeed.PasswordKey, passwordTextBox.Text },
				{ ForexConnectDatafeed.IsDemoKey, demoRadioButton.Checked.ToString() }
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (value == null)
				return;
			loginTextBox.Text = value.GetAsString(ForexConnectDatafeed.LoginKey) ?? string.Empty;
			passwordTextBox.Text = value.GetAsString(ForexConnectDatafeed.PasswordKey) ?? string.Empty;
			// Only the exact string "False" selects Real, because == on strings is ordinal and
			// case-sensitive. A missing key or any other text, for example "false", leaves Demo
			// selected.
			realRadioButton.Checked = value.GetAsString(ForexConnectDatafeed.IsDemoKey) == bool.FalseString;
			// Derived from the Real button so that exactly one of the two is checked after every
			// set.
			demoRadioButton.Checked = !realRadioButton.Checked;
		}
	}

	/// <summary>
	/// The entered settings are valid once a login and a password are given.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool CheckIsValid()
	{
		// The login is trimmed and the password is not. A login of "  " fails, but a password of "
		// " passes.
		return loginTextBox.Text.Trim().Length > 0 && passwordTextBox.Text.Length > 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void SetUpDefaults(AccountConnection accConnection)
	{
		// With no account this passes null, which the setter ignores, so the designer defaults
		// stay in place, with Demo checked and empty boxes.
		ConnectParameters = accConnection?.DatafeedParameters;
	}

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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool ShowFinishDisclaimer()
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void Dispose(bool disposing)
	{
		// Disposes the component container only on an explicit Dispose, not from the finalizer
		// path.
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		components = new Container();
		tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
		panel = new Panel { Dock = DockStyle.Fill };
		loginTextBox = new NTextBox { Name = "loginTextBox", Width = 160, TabIndex = 0 };
		passwordTextBox = new NTextBox { Name = "passwordTextBox", Width = 160, TabIndex = 1 };
		passwordTextBox.Mask = TextMaskFormat.Password;
		demoRadioButton = new AlroniaRadioButton { Name = "demoRadioButton", Text = "Demo", Checked = true, AutoSize = true, TabIndex = 2 };
		realRadioButton = new AlroniaRadioButton { Name = "realRadioButton", Text = "Real", AutoSize = true, TabIndex = 3 };
		connectionComboBox = new AlroniaComboBox { Name = "connectionComboBox" };
		optionCheckBox = new NCheckBox { Name = "optionCheckBox" };
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
		tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		tableLayoutPanel.Controls.Add(new Label { Text = "Login:", AutoSize = true }, 0, 0);
		tableLayoutPanel.Controls.Add(loginTextBox, 1, 0);
		tableLayoutPanel.Controls.Add(new Label { Text = "Password:", AutoSize = true }, 0, 1);
		tableLayoutPanel.Controls.Add(passwordTextBox, 1, 1);
		tableLayoutPanel.Controls.Add(demoRadioButton, 1, 2);
		tableLayoutPanel.Controls.Add(realRadioButton, 1, 3);
		panel.Controls.Add(tableLayoutPanel);
		Controls.Add(panel);
		Size = new System.Drawing.Size(300, 130);
	}
}
