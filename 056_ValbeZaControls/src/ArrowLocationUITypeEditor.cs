/*
 * A property-grid editor for ArrowLocation values that asks for drop-down editing and holds a
 * checked list box field.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    #region ArrowLocation


    #region ArrowLocationUITypeEditor

    public class ArrowLocationUITypeEditor : UITypeEditor
    {
        private CheckedListBox checkedBoxList;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // DropDown makes the property grid show an arrow button that opens the editor below
            // the property.
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return null;
        }

        private void SetArrowLocation(ArrowLocation arrowLocation)
        {
        }
    }

    #endregion


    #endregion
}
