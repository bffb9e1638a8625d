/*
 * A WinForms control that edits the datafeed's connection settings. The ConnectParameters getter
 * reads the widgets into a string dictionary keyed by the XtbDatafeed parameter names plus two
 * literal keys, and the setter writes such a dictionary back, filling defaults for anything
 * missing. SetUpDefaults feeds an account's saved parameters through that setter, and CheckIsValid
 * requires a login and a password.
 */
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Controls
{
	internal class ConnectParamsControl : DatafeedConnectParamsControlBase
	{
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private Panel panel;
		/// <summary>
		/// The code uses firstTextBox for login, secondTextBox for password, firstCheckBox for the
		/// demo flag, secondCheckBox for save-password, thirdCheckBox for auto-connect, and the two
		/// numeric boxes for interval and symbols per request.
		/// </summary>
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
			InitializeComponent();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private GetQuotesMethod GetSelectedQuotesMethod()
		{
			// Ask wins if checked, then Bid; with neither checked, including when no button is
			// checked, the result is Last.
			return secondRadioButton.Checked ? GetQuotesMethod.Ask : thirdRadioButton.Checked ? GetQuotesMethod.Bid : GetQuotesMethod.Last;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		private void SetSelectedQuotesMethod(GetQuotesMethod method)
		{
			// A value other than these three leaves every button unchecked, which the getter then
			// reads as Last.
			firstRadioButton.Checked = method == GetQuotesMethod.Last;
			secondRadioButton.Checked = method == GetQuotesMethod.Ask;
			thirdRadioButton.Checked = method == GetQuotesMethod.Bid;
		}

		public override DatafeedConnectParameters ConnectParameters
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Login is trimmed but the password is kept verbatim; numeric values are truncated
				// to int before being stored as text.
				return new DatafeedConnectParameters
				{
					{ XtbFeed.XtbDatafeed.LoginParameter, firstTextBox.Text.Trim() },
					{ XtbFeed.XtbDatafeed.PasswordParameter, secondTextBox.Text },
					{ XtbFeed.XtbDatafeed.DemoParameter, firstCheckBox.Checked.ToString() },
					{ XtbFeed.XtbDatafeed.QuotesMethodParameter, GetSelectedQuotesMethod().ToString() },
					{ "SavePassword", secondCheckBox.Checked.ToString() },
					{ XtbFeed.XtbDatafeed.QuotesIntervalParameter, ((int)firstNumericUpDown.Value).ToString() },
					{ XtbFeed.XtbDatafeed.SymbolsPerRequestParameter, ((int)secondNumericUpDown.Value).ToString() },
					{ "AutoConnect", thirdCheckBox.Checked.ToString() },
				};
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				object v;
				// Yields null when the dictionary is null, the key is absent or the stored value
				// is not a string, so each field below falls back to its default.
				System.Func<string, string> text = key => value != null && value.TryGetValue(key, out v) ? v as string : null;
				firstTextBox.Text = text(XtbFeed.XtbDatafeed.LoginParameter) ?? string.Empty;
				secondTextBox.Text = text(XtbFeed.XtbDatafeed.PasswordParameter) ?? string.Empty;
				// Demo stays on unless the value is exactly "False", so missing settings choose
				// demo, whereas save-password and auto-connect need exactly "True".
				firstCheckBox.Checked = text(XtbFeed.XtbDatafeed.DemoParameter) != bool.FalseString;
				GetQuotesMethod method;
				// Missing or unparsable text falls back to Bid, the same selection
				// InitializeComponent starts with.
				SetSelectedQuotesMethod(System.Enum.TryParse(text(XtbFeed.XtbDatafeed.QuotesMethodParameter), out method) ? method : GetQuotesMethod.Bid);
				secondCheckBox.Checked = text("SavePassword") == bool.TrueString;
				int number;
				firstNumericUpDown.Value = int.TryParse(text(XtbFeed.XtbDatafeed.QuotesIntervalParameter), out number) ? number : 500;
				secondNumericUpDown.Value = int.TryParse(text(XtbFeed.XtbDatafeed.SymbolsPerRequestParameter), out number) ? number : 50;
				thirdCheckBox.Checked = text("AutoConnect") == bool.TrueString;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool CheckIsValid()
		{
			// A whitespace-only login fails, but a password of spaces passes since it is not
			// trimmed.
			return firstTextBox.Text.Trim().Length > 0 && secondTextBox.Text.Length > 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void SetUpDefaults(AccountConnection accountConnection)
		{
			// A null connection passes null to the setter, which resets every field to its
			// default.
			ConnectParameters = accountConnection?.DatafeedParameters;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static IInstrumentsFilter CreateInstrumentsFilter()
		{
			return new InstrumentsFilter(InstrumentTypes.Currency | InstrumentTypes.Stock | InstrumentTypes.Index | InstrumentTypes.Commodity);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnClosing(AccountConnection oldConnection, AccountConnection newConnection)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool ShowFinishDisclaimer()
		{
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each AddRow call adds a label and then its widget to the two-column table, so the pairs
		/// fill rows in call order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 9 };
			panel = new Panel { Dock = DockStyle.Fill, AutoSize = true };
			firstTextBox = new NTextBox { Width = 200, TabIndex = 0 };
			secondTextBox = new NTextBox { Width = 200, TabIndex = 1, PasswordChar = '*' };
			firstCheckBox = new NCheckBox { AutoSize = true, TabIndex = 2, Text = "Demo account" };
			firstRadioButton = new AlroniaRadioButton { AutoSize = true, Text = "Last (middle of bid and ask)" };
			secondRadioButton = new AlroniaRadioButton { AutoSize = true, Text = "Ask" };
			thirdRadioButton = new AlroniaRadioButton { AutoSize = true, Text = "Bid" };
			var quotesMethods = new FlowLayoutPanel { AutoSize = true, TabIndex = 3 };
			quotesMethods.Controls.AddRange(new Control[] { firstRadioButton, secondRadioButton, thirdRadioButton });
			secondCheckBox = new NCheckBox { AutoSize = true, TabIndex = 4, Text = "Save password" };
			firstNumericUpDown = new NNumericUpDown { Minimum = 100, Maximum = 60000, Increment = 100, Value = 500, TabIndex = 5 };
			secondNumericUpDown = new NNumericUpDown { Minimum = 1, Maximum = 1000, Value = 50, TabIndex = 6 };
			thirdCheckBox = new NCheckBox { AutoSize = true, TabIndex = 7, Text = "Connect automatically" };
			AddRow("Login", firstTextBox);
			AddRow("Password", secondTextBox);
			AddRow("", firstCheckBox);
			AddRow("Price of quotes", quotesMethods);
			AddRow("", secondCheckBox);
			AddRow("Quotes interval (ms)", firstNumericUpDown);
			AddRow("Symbols a request", secondNumericUpDown);
			AddRow("", thirdCheckBox);
			panel.Controls.Add(tableLayoutPanel);
			Controls.Add(panel);
			Name = "ConnectParamsControl";
			Size = new System.Drawing.Size(420, 300);
			SetSelectedQuotesMethod(GetQuotesMethod.Bid);
			firstCheckBox.Checked = true;
		}

		private void AddRow(string label, Control control)
		{
			tableLayoutPanel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			tableLayoutPanel.Controls.Add(control);
		}
	}
}
