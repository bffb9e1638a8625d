using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace ValbeZa.API.PropGridExt
{
	public class TransparencyEditor : UITypeEditor
	{
		/// <summary>
		/// Drops the track bar down under the cell, starting at the value; the value it is left at is the new one.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var service = provider?.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
			if (service == null)
				return value;
			using (var control = new TransparencyEditControl { Transparency = value == null ? 0 : Convert.ToDecimal(value) })
			{
				service.DropDownControl(control);
				return control.Transparency;
			}
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// DropDown makes the property grid show an arrow button and host the editor control
			// under the cell.
			return UITypeEditorEditStyle.DropDown;
		}
		public override bool IsDropDownResizable
		{ get { return false; } }
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			// Returning true makes the grid reserve a small swatch area in the cell and call
			// PaintValue for it.
			return true;
		}
		public override void PaintValue(PaintValueEventArgs e)
		{
			return;
		}
	}
}
