using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValbeZa.Helper.Reflection;

namespace ValbeZa.API
{
    /// <summary>
    /// Non-generic form bound to ApiDataCombineBase, for use where a closed type is required.
    /// </summary>
    public class DataCombinePropertyProvideBase : DataCombinePropertyProvideBase<ApiDataCombineBase> { }

    #region DataCombinePropertyProvideBase class
    public class DataCombinePropertyProvideBase<T> : CustomPropertyProvider<T>
        where T : ApiDataCombineBase
    {
        /// <summary>
        /// Gets or sets the show parameters.
        /// </summary>
        /// <value>The show parameters.</value>
        public bool ShowParameters
        {
            // Both header properties always read true and ignore writes; they exist only to give
            // EditPropertyObject rows to restyle.
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// Gets or sets the show parameters.
        /// </summary>
        /// <value>The show parameters.</value>
        public bool ShowBacktestParameters
        {
            get { return true; }
            set { ; }
        }

        /// <summary>
        /// Extends the appearance of the Properties List during runtime.
        /// </summary>
        /// <param name="propertyObject"></param>
        /// <param name="attr"></param>
        protected override void EditPropertyObject(CustomPropertyObject<T> propertyObject, ref Attribute[] attr)
        {
            // The match is on the property's original name, so renaming either property drops its
            // header styling.
            if (propertyObject.OriginalName == "ShowParameters")
            {
                // The attribute array is replaced, not extended, so any attributes declared on the
                // property are discarded.
                attr = new Attribute[] {
                                           new CategoryAttribute(CategoryConstants.General),    
                                           new PriorityAttribute(Priority.GeneralSecond),
                                           new ReadOnlyAttribute(true),    
                                           new KeepExpandedAttribute(true),
                                           new DisplayNameAttribute("-------- Parameter --------")
                                       };
                // Returning early keeps the second check from running on a name that already
                // matched.
                return;
            }

            if (propertyObject.OriginalName == "ShowBacktestParameters")
            {
                // GeneralThird orders this header after the GeneralSecond parameter header within
                // the General category.
                attr = new Attribute[] {
                                           new CategoryAttribute(CategoryConstants.General),    
                                           new PriorityAttribute(Priority.GeneralThird),
                                           new ReadOnlyAttribute(true),    
                                           new KeepExpandedAttribute(true),
                                           new DisplayNameAttribute("------ Backtest Parameter ------")
                                       };
                // Any other property keeps its attributes unchanged.
                return;
            }
        }

        /// <summary>
        /// Allow the editing of the property. 
        /// </summary>
        /// <param name="propDesc"></param>
        /// <returns>True</returns>
        protected override bool AllowPropertyEdit(PropertyDescriptor propDesc)
        {
            // Every property is editable here; read-only state comes only from the attributes set
            // above.
            return true;
        }

        /// <summary>
        /// Would be used to get the properties
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns>Properties</returns>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The base result is returned unchanged.
            var propertyDescriptorCollection = base.GetProperties(attributes);
            return propertyDescriptorCollection;
        }
    }
    #endregion
}
