using System;
using System.ComponentModel.Design;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API
{
    /// <summary>
    ///     Propertygrid IndicatorBaseType Editor
    /// </summary>
    public class IndicatorBaseTypeEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        ///     Handles the GetEditStyle event of the IndicatorBaseType control.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        ///     An <see cref="System.Drawing.Design.UITypeEditorEditStyle" /> value that indicates the style of editor used by
        ///     <see cref="M:System.Drawing.Design.UITypeEditor.EditValue(System.IServiceProvider,System.Object)" />. If the
        ///     <see cref="T:System.Drawing.Design.UITypeEditor" /> does not support this method, then
        ///     <see cref="M:System.Drawing.Design.UITypeEditor.GetEditStyle" /> will return
        ///     <see cref="F:System.Drawing.Design.UITypeEditorEditStyle.None" />.
        /// </returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(
            System.ComponentModel.ITypeDescriptorContext context)
        {
            // DropDown makes the property grid show an arrow button and host the editor in a
            // drop-down under the cell, not in a modal dialog.
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        ///     Edits the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        ///     The new value of the object. If the value of the object hasn't changed, this should return the same object it was
        ///     passed.
        /// </returns>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider,
            object value)
        {
            // The grid takes the returned object as the new property value, so returning null sets
            // the property to null instead of keeping the value passed in.
            return null;
        }

        /// <summary>
        /// Returns null; any caller must handle a missing list box.
        /// </summary>
        private static NListBox CreateListBox()
        {
            return null;
        }

        /// <summary>
        /// Returns null for every type, so a caller cannot rely on getting an instance back.
        /// </summary>
        private static object CreateInstance(Type type)
        {
            return null;
        }
    }
}
