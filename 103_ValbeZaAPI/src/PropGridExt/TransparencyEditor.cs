using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace ValbeZa.API.PropGridExt
{
	public class TransparencyEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{

			return null;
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
