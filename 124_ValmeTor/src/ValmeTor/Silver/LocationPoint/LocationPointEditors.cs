using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ValmeTor.Silver.LocationPoint
{
    /// <summary>
    /// The editor of a LocationPoint time-frame page (its type name is the one the pad state's attributes give): a dialog
    /// with the page's settings in a property grid; a page not set yet is made.
    /// </summary>
    public sealed class LocationPointPageEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var page = value as LocationPointChartPadWorkspaceItem.LPTabPageItem ?? new LocationPointChartPadWorkspaceItem.LPTabPageItem();
            using (var form = new Form { Text = context?.PropertyDescriptor?.DisplayName, Width = 320, Height = 480, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = page });
                var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (service != null)
                    service.ShowDialog(form);
                else
                    form.ShowDialog();
            }
            return page;
        }
    }

    /// <summary>
    /// The editor of the LocationPoint pad's numbers (its type name is the one the pad state's attributes give): a
    /// numeric box dropped down under the value.
    /// </summary>
    public sealed class LocationPointNumberEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null || !(value is decimal))
                return value;
            using (var box = new NumericUpDown { DecimalPlaces = 2, Increment = 0.01M, Maximum = decimal.MaxValue, Minimum = decimal.MinValue, Value = (decimal)value })
            {
                service.DropDownControl(box);
                return box.Value;
            }
        }
    }
}
