/*
 * Read-only collection of ColoredColumnState items that describes itself to the property grid.
 * ExpandableObjectConverter lets the grid show it as an expandable node. Each
 * ICustomTypeDescriptor member forwards to TypeDescriptor with the runtime type, so attributes,
 * properties, events, converter and editor all come from the class definition. GetPropertyOwner
 * then returns the collection itself, so the grid reads every described value from this instance.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;

namespace ValbeZa.Controls.DataGridViewContextMenu
{
    [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class ColumnStates : ReadOnlyCollection<ColoredColumnState>, ICustomTypeDescriptor
    {
        /// <summary>
        /// ReadOnlyCollection wraps the given list without copying it, so later changes made
        /// through the original list show through this collection.
        /// </summary>
        public ColumnStates(IList<ColoredColumnState> list)
            : base(list)
        {
        }

        #region Implementation of ICustomTypeDescriptor

        public AttributeCollection GetAttributes()
        {
            // Passing the Type rather than this matters, because TypeDescriptor given an
            // ICustomTypeDescriptor instance would call back into this method and recurse without
            // end.
            return TypeDescriptor.GetAttributes(GetType());
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(GetType());
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(GetType());
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(GetType());
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(GetType());
        }

        public PropertyDescriptor GetDefaultProperty()
        {
             return TypeDescriptor.GetDefaultProperty(GetType());
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(GetType(), editorBaseType);
        }

        public EventDescriptorCollection GetEvents()
        {
             return TypeDescriptor.GetEvents(GetType());
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
             return TypeDescriptor.GetEvents(GetType(), attributes);
        }

        public PropertyDescriptorCollection GetProperties()
        {
             // These describe the type's own properties, not one entry per item in the collection.
             return TypeDescriptor.GetProperties(GetType());
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
             return TypeDescriptor.GetProperties(GetType(), attributes);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
             // The collection owns every property it describes, so values are read from this
             // instance.
             return this;
        }

        #endregion
    }
}
