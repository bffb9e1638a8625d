using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.API.GUI.IndicatorWizard
{
	internal enum InputTypes
	{
		[Browsable(true)]
		Bool,
		[Browsable(true)]
		Double,
		[Browsable(true)]
		Int,
		[Browsable(true)]
		String,
		/// <summary>
		/// None is hidden from the browsable type lists. Only Bool, Double, Int and String are
		/// offered.
		/// </summary>
		[Browsable(false)]
		None,
		// The names and kinds the code templater writes; the wizard offers the four above.
		[Browsable(false)]
		Integer = Int,
		[Browsable(false)]
		Float = 10,
		[Browsable(false)]
		Decimal,
		[Browsable(false)]
		DateTime,
		[Browsable(false)]
		Color
	}
}
