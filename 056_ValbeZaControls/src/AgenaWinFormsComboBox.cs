#region usings

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion usings

namespace ValbeZa.Controls
{
	#region usings

	#endregion usings

	/// <summary>
	/// Combo box that derives from the standard WinForms ComboBox; all drop-down width handling is
	/// kept in this class.
	/// </summary>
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
			// The getter always reports true and the setter discards its value, so the
			// DefaultValue(false) attribute never matches what is read.
			get => true;
			set
			{
			}
		}

		#endregion properties

		#region methods 

		/// <summary>
		/// Overridden without calling the base, so the DropDown event is not raised from here.
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
		}

		#endregion methods

	}
}
