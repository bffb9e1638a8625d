/*
 * A WinForms combo box that widens its list to fit the widest item text each time the drop-down
 * opens.
 */
#region usings

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

#endregion usings

namespace ValbeZa.Controls
{
	#region usings

	#endregion usings

	public class AgenaWinFormsComboBox : ComboBox
	{
		#region constructors 

		public AgenaWinFormsComboBox() { }

		#endregion constructors

		#region properties 

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool AutoAdjustDropDownWidth
		{
			// Always reads true and ignores assignments, so every drop-down gets widened.
			get => true;
			set
			{
			}
		}

		#endregion properties

		#region methods 

		/// <summary>
		/// Widens the drop-down list to its widest item, then raises the DropDown event.
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
			// The list width is the larger of the control's width and the widest item text plus
			// the scroll bar width. A 120-pixel box whose widest item is 150 pixels, with a
			// 17-pixel scroll bar, gets 167. An empty list measures 0 + 17, so the box's own width
			// wins.
			if (AutoAdjustDropDownWidth)
				DropDownWidth = Math.Max(Width, Items.Cast<object>()
					.Select(item => TextRenderer.MeasureText(GetItemText(item), Font).Width)
					.DefaultIfEmpty(0).Max() + SystemInformation.VerticalScrollBarWidth);
			base.OnDropDown(e);
		}

		#endregion methods

	}
}
