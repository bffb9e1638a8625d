/*
 * Settings panel for the IQ connection that maps two text boxes and four check boxes to named
 * connection parameters and back. Reading ConnectParameters builds a fresh set from the parameters
 * the panel does not show, plus the current control values. Assigning it fills the controls and
 * keeps every other key aside for the next read. CheckIsValid asks for a login and password only
 * when saving them is ticked. OnCheckedChanged enables each dependent box only while its parent
 * box is ticked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Helper;
using ValbeZa.IQ;
using Nevron.UI.WinForm.Controls;
using ServerConfig;
using TerminalControl;

namespace ValbeZa.IQ
{
	public class CtlIQParams : DatafeedConnectParamsControlBase
	{
		private IContainer components;
		private Panel panel;
		private NTextBox textBox1;
		private NTextBox textBox2;
		private NCheckBox checkBox1;
		private NCheckBox checkBox2;
		private NCheckBox checkBox3;
		private NCheckBox checkBox4;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CtlIQParams()
		{
			InitializeComponent();
		}

		// The parameters the panel shows; others a saved connection carries (the client's host and
		// ports, see ServerInfo) are kept as they are.
		private static readonly string[] TextParameters = { "LoginId", "Password" };
		/// <summary>
		/// Index-aligned with CheckBoxes: SaveLoginInfo goes to checkBox1 through
		/// CloseClientOnDisconnect to checkBox4. Reordering either list swaps which box feeds which
		/// parameter.
		/// </summary>
		private static readonly string[] FlagParameters = { "SaveLoginInfo", "AutoConnect", "StartClient", "CloseClientOnDisconnect" };
		private DatafeedConnectParameters otherParameters = new DatafeedConnectParameters();

		/// <summary>
		/// Built anew on each access, in the same order as TextParameters: LoginId is textBox1 and
		/// Password is textBox2.
		/// </summary>
		private NTextBox[] TextBoxes => new[] { textBox1, textBox2 };

		private NCheckBox[] CheckBoxes => new[] { checkBox1, checkBox2, checkBox3, checkBox4 };
		public override DatafeedConnectParameters ConnectParameters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var parameters = new DatafeedConnectParameters();
				// Unshown keys are copied first, and the panel's own values are written after
				// them.
				foreach (var other in otherParameters)
					parameters[other.Key] = other.Value;
				for (var i = 0; i < TextParameters.Length; i++)
					parameters[TextParameters[i]] = TextBoxes[i].Text.Trim();
				for (var i = 0; i < FlagParameters.Length; i++)
					parameters[FlagParameters[i]] = CheckBoxes[i].Checked.ToString();
				return parameters;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Cleared before the null check, so assigning null drops the stored extra keys but
				// leaves the controls showing their previous values.
				otherParameters = new DatafeedConnectParameters();
				if (value == null)
					return;
				foreach (var parameter in value)
				{
					var text = Array.IndexOf(TextParameters, parameter.Key);
					var flag = Array.IndexOf(FlagParameters, parameter.Key);
					if (text >= 0)
						TextBoxes[text].Text = parameter.Value as string ?? string.Empty;
					else if (flag >= 0)
						CheckBoxes[flag].Checked = string.Equals(parameter.Value as string, bool.TrueString, StringComparison.OrdinalIgnoreCase);
					else
						otherParameters[parameter.Key] = parameter.Value;
				}
			}
		}
		/// <summary>
		/// Always valid while the save box is unticked. Otherwise the login ID must be non-blank
		/// after trimming and the password non-empty. For example, login "  " with password "x"
		/// fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CheckIsValid()
		{
			// The login ID and password are kept for the client only when "Save login ID and password" is ticked.
			return !checkBox1.Checked || textBox1.Text.Trim().Length > 0 && textBox2.Text.Length > 0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClosing(AccountConnection prevAccConn, AccountConnection accountConnection)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnValueChanged(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// The client connects by itself only with a saved login, and it is closed on disconnect only
			// when the program starts it.
			checkBox2.Enabled = checkBox1.Checked;
			checkBox4.Enabled = checkBox3.Checked;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out the labels, boxes and check boxes, and hooks the two parent boxes. Calling
		/// OnCheckedChanged once at the end disables checkBox2 and checkBox4 from the start, since
		/// no box is ticked yet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			panel = new Panel { Dock = DockStyle.Fill };
			textBox1 = new NTextBox { Location = new System.Drawing.Point(160, 12), Size = new System.Drawing.Size(200, 23), TabIndex = 0 };
			textBox2 = new NTextBox { Location = new System.Drawing.Point(160, 44), Size = new System.Drawing.Size(200, 23), TabIndex = 1, PasswordChar = '*' };
			checkBox1 = new NCheckBox { Location = new System.Drawing.Point(12, 80), Size = new System.Drawing.Size(350, 24), TabIndex = 2, Text = "Save login ID and password" };
			checkBox2 = new NCheckBox { Location = new System.Drawing.Point(12, 108), Size = new System.Drawing.Size(350, 24), TabIndex = 3, Text = "Connect automatically" };
			checkBox3 = new NCheckBox { Location = new System.Drawing.Point(12, 136), Size = new System.Drawing.Size(350, 24), TabIndex = 4, Text = "Start the IQ client" };
			checkBox4 = new NCheckBox { Location = new System.Drawing.Point(12, 164), Size = new System.Drawing.Size(350, 24), TabIndex = 5, Text = "Close the IQ client on disconnect" };
			panel.Controls.Add(new Label { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(140, 23), Text = "Login ID" });
			panel.Controls.Add(new Label { Location = new System.Drawing.Point(12, 44), Size = new System.Drawing.Size(140, 23), Text = "Password" });
			panel.Controls.AddRange(new Control[] { textBox1, textBox2, checkBox1, checkBox2, checkBox3, checkBox4 });
			checkBox1.CheckedChanged += OnCheckedChanged;
			checkBox3.CheckedChanged += OnCheckedChanged;
			OnCheckedChanged(this, EventArgs.Empty);
			Controls.Add(panel);
			Name = "CtlIQParams";
			Size = new System.Drawing.Size(380, 200);
		}
	}
}
