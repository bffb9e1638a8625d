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
using Datafeeds;
using Nevron.UI.WinForm.Controls;
using LineLogin;
using ServerConfig;
using TerminalControl;

namespace ValbeZa.IQ
{
	/// <summary>
	/// Settings panel shown by the platform for this datafeed. It has two text boxes and four check
	/// boxes, and the platform reads and writes them through ConnectParameters.
	/// </summary>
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
		}
		/// <summary>
		/// The platform uses the getter to save the panel's values and the setter to fill the panel
		/// from saved settings.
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
		/// The platform calls this before accepting the panel, so a false result should keep the
		/// dialog from taking the values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CheckIsValid()
		{
			return true;
		}
		/// <summary>
		/// Gets both the previous and the new account connection, so the panel can compare the old
		/// and new settings when it closes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void OnClosing(AccountConnection prevAccConn, AccountConnection accountConnection)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnValueChanged(object a, EventArgs b)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnCheckedChanged(object a, EventArgs b)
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
