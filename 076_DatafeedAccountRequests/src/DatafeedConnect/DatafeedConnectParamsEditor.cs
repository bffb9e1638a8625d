/*
 * Supplies a connection-parameters editor control that holds no parameters: reading them gives
 * null, values assigned to it are dropped, and any state counts as valid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace DatafeedConnect
{
	internal class DatafeedConnectParamsEditor : DatafeedConnectParamsControlBase
	{
		private IContainer components;
		private Panel mainPanel;
		private NTextBox firstTextBox;
		private NTextBox secondTextBox;
		private RadioButton firstRadioButton;
		private RadioButton secondRadioButton;

		/// <summary>
		/// The getter returns null and the setter discards its value, so a caller gets back nothing
		/// it assigned.
		/// </summary>
		public override DatafeedConnectParameters ConnectParameters
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public DatafeedConnectParamsEditor()
		{
		}

		/// <summary>
		/// Returns true with no checks, so validation never blocks the caller.
		/// </summary>
		public override bool CheckIsValid()
		{
			return true;
		}

		/// <summary>
		/// Neither connection argument is read here.
		/// </summary>
		public override void OnClosing(AccountConnection currentConnection, AccountConnection newConnection)
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
}
