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
		None
	}
}
