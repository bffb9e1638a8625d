using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls.Rtf
{
		// draws the inner combobox and adds event handling
		// this one handles the font preview

		internal sealed class FontsToolBarComboBox : ToolStripComboBox
		{
				// set a pen to highlight the item below the mouse
				private Pen _highlightPen;

				private readonly StringFormat _sampleFormat;

				// used for sample text insertion
				private bool _updatecombo;

				// necessary for sampletext
				private Font _effEditfnt;
				/// <summary>
				/// Assignments to Font are ignored, so the item always reports the font of its
				/// base.
				/// </summary>
				public override Font Font
				{
						get { return base.Font; }
						set
						{
							
						}
				}

				public FontsToolBarComboBox()
				{
				}

				protected override void OnSelectedIndexChanged(EventArgs e)
				{
						base.OnSelectedIndexChanged(e);
				}

				// "combobox" = this components owner
				private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
				{
						if (e.Index == -1)
						{
								// The stored font is applied only when drawing the edit area
								// (index -1), and it is then cleared, so it is applied once at
								// most.
								if (_effEditfnt != null) Font = _effEditfnt; _effEditfnt = null;
						}
				}

				private void UpdateCombobox()
				{
				}

				/// <summary>
				/// Pairs a font with the name shown in the list. ToString returns that name, so the
				/// list text is the name and not the font.
				/// </summary>
				private class FontItem
				{
						public readonly Font ItemFont;
						private readonly string _name;

						public FontItem(Font font, string name)
						{
								ItemFont = font;
								_name = name;
						}

						public override string ToString()
						{
								return _name;
						}

						/// <summary>
						/// Two items are equal when their names match, whatever fonts they hold.
						/// GetHashCode also uses only the name, which keeps the two consistent.
						/// </summary>
						public override bool Equals(object obj)
						{
								var other = obj as FontItem;
								return other != null && string.Equals(_name, other._name);
						}

						public override int GetHashCode()
						{
								return _name != null ? _name.GetHashCode() : 0;
						}
				}
		}
}
