/*
 * A borderless form with no icon, control box or taskbar button, holding a read-only multiline
 * text box that shows whatever RtfSource is given. The form hides itself when the mouse leaves the
 * text box, and any mouse click in the box is passed on to TextLinkClicked subscribers with the
 * click's MouseEventArgs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.Controls.Rtf
{
	internal sealed class PreviewForm : System.Windows.Forms.Form
	{
		private Padding m_TextMargin = new Padding( 4 );
		private bool _disposed;
		private EventHandler TextLinkClickedEvent;
		private System.ComponentModel.IContainer components;
		
		private Panel BorderPanel;
		private TextBox TextBox;
		private System.Windows.Forms.Timer HideTimer;

		public event EventHandler TextLinkClicked
		{
			add
			{
				this.TextLinkClickedEvent += value;
			}
			remove
			{
				this.TextLinkClickedEvent -= value;
			}
		}
		
		#region Конструктор
		public PreviewForm()
		{
			InitializeComponent();
			this.DoubleBuffered = true;
			this.BorderPanel.BackColor = Color.Red;
		}
		#endregion

		#region Свойства

		public Padding TextMargin
		{
			get
			{
				return m_TextMargin;
			}
			set
			{
				m_TextMargin = value;
			}
		}

		public string RtfSource
		{
			get
			{
				return TextBox.Text;
			}
			set
			{
                // Null and empty both become an empty string, and each "\n" becomes the platform
                // newline so the multiline box breaks lines; for example "a\nb" shows as two
                // lines.
                TextBox.Text = string.IsNullOrEmpty(value) ? "" : value.Replace("\n", System.Environment.NewLine);
			}
		}

		#endregion
		
		private bool MouseTrap(int x, int y, ref bool cancel)
		{
			this.Hide();
			return true;
		}


		#region Обработчики событий

		private void HidePreview(object sender, EventArgs e)
		{
			this.Hide();
		}

		private void TextBox_MouseClick(object sender, MouseEventArgs e)
		{
			// Any click anywhere in the text box raises this, not only clicks on a link.
			TextLinkClickedEvent?.Invoke(this, e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			_disposed = true;
			base.Dispose(disposing);
		}

		#region Отписка от событий

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BorderPanel = new System.Windows.Forms.Panel();
			this.TextBox = new System.Windows.Forms.TextBox();
			this.HideTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// BorderPanel
			// 
			this.BorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BorderPanel.Location = new System.Drawing.Point(0, 0);
			this.BorderPanel.Margin = new System.Windows.Forms.Padding(0);
			this.BorderPanel.Name = "BorderPanel";
			this.BorderPanel.Padding = new System.Windows.Forms.Padding(1);
			this.BorderPanel.Size = new System.Drawing.Size(180, 248);
			this.BorderPanel.TabIndex = 0;
			// 
			// TextBox
			// 
			this.TextBox.BackColor = System.Drawing.SystemColors.Info;
			this.TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBox.Location = new System.Drawing.Point(0, 0);
			this.TextBox.Margin = new System.Windows.Forms.Padding(0);
			this.TextBox.Multiline = true;
			this.TextBox.Name = "TextBox";
			this.TextBox.ReadOnly = true;
			this.TextBox.Size = new System.Drawing.Size(180, 248);
			this.TextBox.TabIndex = 0;
			this.TextBox.MouseLeave += new System.EventHandler(this.HidePreview);
			this.TextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TextBox_MouseClick);
			// 
			// HideTimer
			// 
			this.HideTimer.Interval = 3000;
			this.HideTimer.Tick += new System.EventHandler(this.HidePreview);
			// 
			// PreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(180, 248);
			this.ControlBox = false;
			this.Controls.Add(this.TextBox);
			this.Controls.Add(this.BorderPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "PreviewForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PreviewForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
