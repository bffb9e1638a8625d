using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Versioning;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Strongly typed collection of plot objects. Supports
    /// <see cref="ICustomTypeDescriptor"/>.
    /// </summary>
    public class PlotCollection : ReadOnlyCollection<OutputDescriptor>, ICustomTypeDescriptor

    {
        #region Ctor
        /// <summary>
        /// The collection wraps the given list rather than copying it. Later changes to that list
        /// show through, but callers cannot change the list through this collection.
        /// </summary>
        public PlotCollection(IList<OutputDescriptor> list)
            : base(list)
        {
        }
        #endregion

        #region General

        /// <summary>
        /// Default Plot for Indicator: Only Plot for Chartdata, nothing else
        /// </summary>
        public OutputDescriptor DefaultOutputDescriptor { get { return new OutputDescriptor(System.Drawing.Color.Empty, OutputSerieDrawStyle.Line, ""); } }
        #endregion


        #region ICustomTypeDescriptor interface implementation
        /// <summary>
        /// Returns a collection of custom attributes.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            // Passing true bypasses this object's own ICustomTypeDescriptor. Without it,
            // TypeDescriptor would call back into this method and recurse.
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
            // Passing true takes the reflected properties of the collection, avoiding recursion
            // through GetProperties.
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
            // Every property belongs to the collection itself, so the property grid edits this
            // instance.
            return this;
        }

        #endregion
    }
}
