using System;
using System.ComponentModel;
using System.Reflection;

using ValbeZa.Helper.Reflection;
using ValbeZa.Plugins;
using System.Runtime.Versioning;
using ValbeZa.API;

namespace ValbeZa.API
{
    /// <summary>
    /// Data combine custom property descriptor
    /// </summary>
    public class DataCombinePropertyProvideBase : DataCombinePropertyProvideBase<ApiDataCombineBase> { }

    /// <summary>
    /// Data combine custom property descriptor
    /// </summary>
    public class DataCombinePropertyProvideBase<T> : CustomPropertyProvider<T> where T : ApiDataCombineBase
    {

        #region Overrides
        /// <summary>
        /// Indicates, whether section with indicator parameters should be shown
        /// </summary>
        public bool ShowParameters { get { return true; } set { } }

        /// <summary>
        /// Always true. Assignments are ignored, so a designer can set the property without effect.
        /// </summary>
        public bool ShowBacktestParameters { get { return true; } set { } }
        /// <summary>
        /// Edit property from custom property object
        /// </summary>
        protected override void EditPropertyObject(
            CustomPropertyObject<T> propertyObject,
            ref Attribute[] attr)
        {
        }

        /// <summary>
        /// Returns property editable flag
        /// </summary>        
        protected override bool AllowPropertyEdit(PropertyDescriptor propDesc)
        {

            // Every property is editable and no descriptor is filtered out.
            return true;
        }

        /// <summary>
        /// Returns collection of customized properties
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // No customization is added here. The base provider decides the property list.
            return base.GetProperties(attributes);
        }
        #endregion
    }
}
