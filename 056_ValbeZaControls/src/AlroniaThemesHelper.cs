using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
	/// <summary>
	/// Colours of the program's composite controls.
	/// </summary>
	public static class AlroniaThemesHelper
	{
		/// <summary>
		/// Marks a combo box made of a text box and a drop-down button as active while its menu is open, and
		/// gives both their normal colours back when it closes.
		/// </summary>
		public static void SetComboBoxActiveColor(bool active, NContextMenu menu, NButton button, Control textBox)
		{
			button.BackColor = active ? SystemColors.ControlDark : SystemColors.Control;
			textBox.BackColor = active ? SystemColors.ControlLight : SystemColors.Window;
		}
	}
}
