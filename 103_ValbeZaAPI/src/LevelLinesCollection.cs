using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

using ValbeZa.Plugins;
using System.Runtime.Versioning;

namespace ValbeZa.API
{
    /// <summary>
    /// Strongly typed collection of level line object. Supports
    /// <see cref="ICustomTypeDescriptor"/>.
    /// </summary>
    public class LevelLinesCollection : ReadOnlyCollection<LevelLine>, ICustomTypeDescriptor
    {
        #region Ctor
        /// <summary>
        /// The collection wraps the given list without copying it and is read-only to callers.
        /// </summary>
        public LevelLinesCollection(IList<LevelLine> list)
            : base(list)
        {
        }
        #endregion

        #region ICustomTypeDescriptor interface implementation
        /// <summary>
        /// Returns a collection of custom attributes.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            // Passing true skips this ICustomTypeDescriptor so the lookup does not recurse into
            // itself.
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// Returns the class name of the specified component or a null reference 
        /// (Nothing in Visual Basic) if the component does not have a class name.
        /// </summary>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }


        /// <summary>
        /// Returns the name of a specified component. 
        /// </summary>
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// Returns a type converter.
        /// </summary>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// Returns the default event.
        /// </summary>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// Returns the default property.
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// Returns an editor of the specified type.
        /// </summary>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// Returns the events for this instance of a component.
        /// </summary>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Returns the events for this instance of a component using the attribute array as a filter.
        /// </summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        /// <summary>
        /// Returns the properties for this instance of a component.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            // Passing true returns the reflected properties and avoids recursion back into this
            // class.
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// Returns the properties for this instance of a component using the attribute array as a filter.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(this, attributes, true);
        }

        /// <summary>
        /// Returns an object that contains the property described by the 
        /// specified property descriptor.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The collection owns every property it exposes.
            return this;
        }

        #endregion
    }
}
