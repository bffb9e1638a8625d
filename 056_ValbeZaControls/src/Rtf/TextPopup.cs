/*
 * A component that shows text in a PreviewForm near a screen point and, when the user clicks that
 * text, opens a larger window with an RTFEditor filled from it. One preview form is created per
 * instance and reused by every Show call; Close only hides it, and it is disposed together with
 * the component. OpenEditor is raised after the editor window's call returns.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Controls.Rtf
{
	public sealed class TextPopup : Component
	{

		#region Инициализация

		private PreviewForm _form;
		private EventHandler m_OpenEditor;
		
		private System.ComponentModel.IContainer components;
		
		public TextPopup()
		{
			InitializeComponent(); 
			_form = new PreviewForm();
			_form.TextLinkClicked += new EventHandler(this._form_TextLinkClicked);
		}

		/// <summary>
		/// Adding itself to the container lets a designer-created container dispose this component
		/// along with its owner.
		/// </summary>
		public TextPopup(IContainer container)
		{
			///
			/// Требуется для поддержки конструктора классов Windows.Forms
			///
			container.Add(this);
			InitializeComponent(); 
			_form = new PreviewForm();
			_form.TextLinkClicked += new EventHandler(this._form_TextLinkClicked);
		}

		public event EventHandler OpenEditor
		{			
			add
			{
				this.m_OpenEditor += value;
			}
			remove
			{
				this.m_OpenEditor -= value;
			}
		}
		#endregion

		#region Функции компонента

		/// <summary>
		/// The form is shown before it is moved, and it flips above or left of the point when it
		/// would cross the primary screen's bottom or right edge; with a 248 pixel tall form at Y
		/// 1000 on a 1080 pixel high screen, the top becomes 752.
		/// </summary>
		public void Show( string rtf, Point screenPos )
		{
			_form.RtfSource = rtf;
			_form.StartPosition = FormStartPosition.Manual;
			_form.Show();
			Rectangle r = _form.DisplayRectangle;

			int top = screenPos.Y + r.Height > Screen.PrimaryScreen.Bounds.Height ?
				screenPos.Y - r.Height : screenPos.Y;

			int left = screenPos.X + r.Width > Screen.PrimaryScreen.Bounds.Width ?
				screenPos.X - r.Width : screenPos.X;

			_form.Location = new Point( left, top );

			_form.BringToFront();
		}

		public void Close()
		{
			if (_form != null)
				_form.Hide();
		}
		#endregion

		#region Обработчики событий

		private void _form_TextLinkClicked(object sender, EventArgs e)
		{
			Form frm = new Form()
				{
					Height = 500, Width = 800, 
					StartPosition = FormStartPosition.CenterScreen, Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath)
			};

			RTFEditor editor = new RTFEditor();
			editor.RTF = _form.RtfSource;
			// The save button is hidden in this window, and no handler for Save is attached here.
			editor.AllowSave = false;
			frm.Controls.Add(editor);
		    frm.Text = "RTF editor Enhanced Edition";
			frm.StartPosition = FormStartPosition.CenterScreen;
			editor.Dock = DockStyle.Fill;
			// The preview is hidden before the dialog opens, so the two are never on screen
			// together.
			_form.Hide();
			frm.FormClosed += frm_FormClosed;
			frm.ShowDialogAtMousePosition();
			
			if (this.m_OpenEditor != null) this.m_OpenEditor(this, new EventArgs());
		}

		void frm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Debug.WriteLine("");
		}
		#endregion

		#region Отписка от событий

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					_form.Dispose();
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
