using System.ComponentModel;
using System.Windows.Forms;
using Nevron.Presentation;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Nevron.UI.WinForm.Editors;
using Nevron.UI.WinForm.Layout;
using System;
using System.ComponentModel.Design.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.API.PropGridExt
{
	/// <summary>
	/// Drop-down editor surface for a decimal transparency value: a track bar, min/max labels and a
	/// text box for typed input.
	/// </summary>
	public class TransparencyEditControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set when the text box changes, so track-bar and text updates can be told apart and do
		/// not feed back into each other.
		/// </summary>
		private bool inputTextChanged;

		/// <summary>
		/// Backing value for Transparency; Dispose, InitializeComponent and the handlers are the
		/// places that touch the child controls.
		/// </summary>
		private decimal _transparency;
		public decimal Transparency
		{
			get { return _transparency; }
			set
			{
			}
		}

		#region Components

		private Nevron.UI.WinForm.Controls.NTrackBar nTrackBar1;
		private System.Windows.Forms.Label labelMax;
		private Nevron.UI.WinForm.Controls.NTextBox nInputLabel;
		private System.Windows.Forms.Label labelMin;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private readonly System.ComponentModel.Container components = null;

		#endregion

		public TransparencyEditControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}

		private void OnTrackBarValueChanged(object sender, System.EventArgs e)
		{
		}

		private void OnInputTextChanged(object sender, System.EventArgs e)
		{
		}
	}
}
