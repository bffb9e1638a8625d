/*
 * Wraps lists of output descriptors and of level lines as read-only collections that also
 * implement ICustomTypeDescriptor, and defines a property descriptor for a named plot entry. Every
 * descriptor member of both collections returns null. The property descriptor returns null for its
 * display text, value and types, and discards writes and resets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ValbeZa.API
{
    #region PlotCollection

    public class PlotCollection : ReadOnlyCollection<OutputDescriptor>, ICustomTypeDescriptor
    {
        /// <summary>
        /// The list is wrapped, not copied, so later changes to it show through the collection; a
        /// null list makes the base constructor throw.
        /// </summary>
        public PlotCollection(IList<OutputDescriptor> list)
            : base(list)
        {
        }

        /// <summary>
        /// Always null, even when the collection holds descriptors.
        /// </summary>
        public OutputDescriptor DefaultOutputDescriptor
        {
            get { return null; }
        }

        #region Custom Type Descriptor

        #region CTD - Methods

        /// <summary>
        /// Returns null instead of an empty AttributeCollection, so a caller that queries this
        /// descriptor must check for null before use.
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return null;
        }

        public string GetClassName()
        {
            return null;
        }

        public string GetComponentName()
        {
            return null;
        }

        public TypeConverter GetConverter()
        {
            return null;
        }

        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        public EventDescriptorCollection GetEvents()
        {
            return null;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return null;
        }

        /// <summary>
        /// Both overloads return null rather than an empty collection; the attribute filter passed
        /// to the next overload is not consulted.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return null;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return null;
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return null;
        }

        #endregion CTD - Methods

        #endregion Custom Type Descriptor
    }
    #endregion PlotCollection

    #region LevelLinesCollection

    public class LevelLinesCollection : ReadOnlyCollection<LevelLine>, ICustomTypeDescriptor
    {
        /// <summary>
        /// The same wrapping rule as PlotCollection applies: the passed list is viewed, not copied.
        /// </summary>
        public LevelLinesCollection(IList<LevelLine> list)
            : base(list)
        {
        }

        #region Custom Type Descriptor

        #region CTD - Methods

        public AttributeCollection GetAttributes()
        {
            return null;
        }

        public string GetClassName()
        {
            return null;
        }

        public string GetComponentName()
        {
            return null;
        }

        public TypeConverter GetConverter()
        {
            return null;
        }

        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        public EventDescriptorCollection GetEvents()
        {
            return null;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return null;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return null;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return null;
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return null;
        }

        #endregion CTD - Methods

        #endregion Custom Type Descriptor
    }

    #endregion LevelLinesCollection

    #region PlotCollectionPropertyDescriptor
    public class PlotCollectionPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Only the name reaches the base; the attribute array passed with it is null.
        /// </summary>
        public PlotCollectionPropertyDescriptor(string name)
            : base(name, null)
        {
        }

        /// <summary>
        /// Both DisplayName and Description return null, so the base name is not offered as a
        /// fallback here.
        /// </summary>
        public override string DisplayName
        {
            get { return null; }
        }

        public override string Description
        {
            get { return null; }
        }

        #region PropertyDescriptor - Methods

        /// <summary>
        /// Reports that a reset is possible, but ResetValue below does nothing, so after a reset
        /// GetValue still reports null.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override object GetValue(object component)
        {
            return null;
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// The written value is dropped; a later GetValue still returns null.
        /// </summary>
        public override void SetValue(object component, object value)
        {
        }

        /// <summary>
        /// Returns true for every component, so a serializer is asked to persist the null value.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
        #endregion PropertyDescriptor - Methods

        #region Overridden Properties

        public override Type ComponentType
        {
            get { return null; }
        }

        /// <summary>
        /// Marked writable even though SetValue stores nothing.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// ComponentType and PropertyType are both null, so code that reads either type from this
        /// descriptor gets no type to work with.
        /// </summary>
        public override Type PropertyType
        {
            get { return null; }
        }
        #endregion Overridden Properties
    }
    #endregion PlotCollectionPropertyDescriptor
}
