/*
 * Provides a 0 to 100 percent editor in which a track bar and a text box stay in step with a
 * decimal Transparency. The setter clamps the value. The inputTextChanged flag stops the setter
 * and the track bar handler from writing back into the box while typed text is being applied.
 */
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
	public class TransparencyEditControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Set only while OnInputTextChanged applies a typed number.
		/// </summary>
		private bool inputTextChanged;

		private decimal _transparency;
		public decimal Transparency
		{
			get { return _transparency; }
			set
			{
				// Clamps the value, e.g. 150 becomes 100 and -5 becomes 0.
				var transparency = Math.Max(0, Math.Min(100, value));
				if (nTrackBar1 != null && !inputTextChanged)
				{
					// The track bar holds whole numbers, and Math.Round on a decimal rounds halves
					// to even, so 42.5 shows as 42.
					nTrackBar1.Value = (int)Math.Round(transparency);
					nInputLabel.Text = transparency.ToString(System.Globalization.CultureInfo.CurrentCulture);
				}
				_transparency = transparency;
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
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The track bar runs over 0..100 percent, its ends labelled, with the text box under it.
		/// </summary>
		private void InitializeComponent()
		{
			this.nTrackBar1 = new Nevron.UI.WinForm.Controls.NTrackBar { Minimum = 0, Maximum = 100, TickFrequency = 10, Location = new System.Drawing.Point(30, 4), Size = new System.Drawing.Size(140, 30) };
			this.labelMin = new System.Windows.Forms.Label { Text = "0%", AutoSize = true, Location = new System.Drawing.Point(2, 8) };
			this.labelMax = new System.Windows.Forms.Label { Text = "100%", AutoSize = true, Location = new System.Drawing.Point(172, 8) };
			this.nInputLabel = new Nevron.UI.WinForm.Controls.NTextBox { Location = new System.Drawing.Point(30, 38), Size = new System.Drawing.Size(60, 20), Text = "0" };
			this.nTrackBar1.ValueChanged += new System.EventHandler(this.OnTrackBarValueChanged);
			this.nInputLabel.TextChanged += new System.EventHandler(this.OnInputTextChanged);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.nTrackBar1, this.labelMin, this.labelMax, this.nInputLabel });
			this.Size = new System.Drawing.Size(210, 64);
		}

		private void OnTrackBarValueChanged(object sender, System.EventArgs e)
		{
			if (inputTextChanged)
				return;
			// The bar only gives whole numbers, so moving it replaces any typed fraction.
			_transparency = nTrackBar1.Value;
			nInputLabel.Text = nTrackBar1.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// A number typed in the box moves the track bar; other text is left for the user to finish.
		/// </summary>
		private void OnInputTextChanged(object sender, System.EventArgs e)
		{
			decimal typed;
			if (!decimal.TryParse(nInputLabel.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out typed))
				return;
			inputTextChanged = true;
			try
			{
				Transparency = typed;
				// The setter skipped the bar because the flag is set. This ValueChanged returns
				// early, so a typed 42.5 stays in _transparency while the bar shows 42.
				nTrackBar1.Value = (int)Math.Round(_transparency);
			}
			finally
			{
				// Cleared in finally, so a throwing setter cannot leave the control ignoring later
				// bar moves.
				inputTextChanged = false;
			}
		}
	}
}
