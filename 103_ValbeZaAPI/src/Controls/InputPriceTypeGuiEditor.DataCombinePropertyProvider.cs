/*
 * A property provider nested in the price-type editor. It allows editing of every property it is
 * asked about and adds no custom properties of its own.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ValbeZa.Helper.Reflection;
using ValbeZa.API.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.API.Controls
{
    public partial class InputPriceTypeGuiEditor : AlroniaBaseUserControl
    {
        #region Nested type: DataCombinePropertyProvider

        class DataCombinePropertyProvider : DataCombinePropertyProvideBase
        {
            /// <summary>
            /// Returns true for any object and any attribute filter.
            /// </summary>
            protected override bool AllowPropertyEdit(CustomPropertyObject<ApiDataCombineBase> co, Attribute[] attributes)
            {
                return true;
            }

            protected override void AddCustomProperties(System.Collections.Generic.List<System.ComponentModel.PropertyDescriptor> newProps, Attribute[] attributes)
            {
            }
        }


        #endregion
    }
}
