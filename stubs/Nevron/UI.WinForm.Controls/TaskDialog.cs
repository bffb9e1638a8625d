// Stand-in for the Nevron task dialog (not served by any package registry): a WinForms dialog
// with an icon, the message, an optional "verification" check box and a row of buttons.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	/// <summary>The standard buttons of a task dialog.</summary>
	[Flags]
	public enum TaskDialogButtons
	{
		None = 0,
		OK = 1,
		Yes = 2,
		No = 4,
		Cancel = 8,
		Retry = 16,
		Close = 32,
		Abort = 64,
		Ignore = 128
	}

	public partial class NTaskDialog
	{
		private readonly PictureBox _icon;
		private readonly Label _content;
		private readonly CheckBox _verification;
		private readonly FlowLayoutPanel _buttons;

		public NTaskDialog()
		{
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Padding = new Padding(10);

			TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 2, RowCount = 3, AutoSize = true, Dock = DockStyle.Fill };
			this._icon = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 10, 0), Visible = false };
			this._content = new Label { AutoSize = true, MaximumSize = new Size(360, 0), Margin = new Padding(0, 4, 0, 10) };
			this._verification = new CheckBox { AutoSize = true, Visible = false };
			this._buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, WrapContents = false };
			layout.Controls.Add(this._icon, 0, 0);
			layout.Controls.Add(this._content, 1, 0);
			layout.Controls.Add(this._verification, 1, 1);
			layout.Controls.Add(this._buttons, 0, 2);
			layout.SetColumnSpan(this._buttons, 2);
			this.Controls.Add(layout);
		}

		/// <summary>The message shown.</summary>
		public string Content
		{
			get { return this._content.Text; }
			set { this._content.Text = value; }
		}

		/// <summary>The widest the message may grow before it wraps.</summary>
		public int ContentWidth
		{
			get { return this._content.MaximumSize.Width; }
			set { this._content.MaximumSize = new Size(value, 0); }
		}

		/// <summary>The icon left of the message; none when null.</summary>
		public Image MainIcon
		{
			get { return this._icon.Image; }
			set
			{
				this._icon.Image = value;
				this._icon.Visible = value != null;
			}
		}

		/// <summary>The text of the check box under the message; no check box when empty.</summary>
		public string VerificationText
		{
			get { return this._verification.Text; }
			set
			{
				this._verification.Text = value;
				this._verification.Visible = !string.IsNullOrEmpty(value);
			}
		}

		public bool VerificationChecked
		{
			get { return this._verification.Checked; }
			set { this._verification.Checked = value; }
		}

		/// <summary>The buttons in the order they were added.</summary>
		public Button[] Buttons
		{
			get
			{
				Button[] buttons = new Button[this._buttons.Controls.Count];
				for (int i = 0; i < buttons.Length; i++)
					buttons[i] = (Button)this._buttons.Controls[buttons.Length - 1 - i];
				return buttons;
			}
		}

		/// <summary>Adds a button that closes the dialog with <paramref name="result"/>.</summary>
		public Button AddButton(string text, DialogResult result)
		{
			Button button = new Button { Text = text, DialogResult = result, AutoSize = true, MinimumSize = new Size(75, 0) };
			this._buttons.Controls.Add(button);
			this._buttons.Controls.SetChildIndex(button, 0);
			if (result == DialogResult.Cancel || result == DialogResult.No || this.CancelButton == null)
				this.CancelButton = button;
			return button;
		}

		/// <summary>The button Enter presses and the focus starts on.</summary>
		public Button DefaultButton
		{
			get { return this.AcceptButton as Button; }
			set
			{
				this.AcceptButton = value;
				this.ActiveControl = value;
			}
		}
	}
}
