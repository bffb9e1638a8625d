/*
 * Wraps an object so a property grid sees an edited view of its properties instead of the type's
 * own. Most descriptor queries go straight to TypeDescriptor on the wrapped object.
 * GetProperties() instead rebuilds each property as a CustomPropertyObject from merged attributes
 * and lets a subclass change or drop it in EditPropertyObject. It then wraps the survivors in
 * CustomPropertyObjectDescriptor<T>, appends extras from AddCustomProperties and applies
 * PropertyFilter last. GetPropertyOwner hands the provider itself to the grid as the owner of
 * every property.
 */
using ValbeZa.Helper.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ValbeZa.Helper.Reflection
{
    public class CustomPropertyProvider<T> : CustomPropertyProvider where T : class
    {
        public CustomPropertyProvider(T obj = null) : base(obj)
        {
        }

        /// <summary>
        /// Applied last in GetProperties(), after subclasses have edited and added properties; the
        /// default keeps every descriptor.
        /// </summary>
        public Func<PropertyDescriptor, bool> PropertyFilter { get; set; } = prop => true;

        public T Object
        {
            get { return InnerObj as T; }
        }

        /// <summary>
        /// Passing true as noCustomTypeDesc makes TypeDescriptor read the wrapped object's type
        /// metadata without consulting any custom type descriptor it has; the same holds for each
        /// override down to GetProperties(Attribute[]).
        /// </summary>
        public override string GetClassName()
        {
            return TypeDescriptor.GetClassName(InnerObj, true);
        }

        public override AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(InnerObj, true);
        }

        public override string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(InnerObj, true);
        }

        public override TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this.InnerObj, true);
        }

        public override EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this.InnerObj, true);
        }

        public override PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this.InnerObj, true);
        }

        public override object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this.InnerObj, editorBaseType, true);
        }

        public override EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this.InnerObj, attributes, true);
        }

        public override EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this.InnerObj, true);
        }

        /// <summary>
        /// Unlike the parameterless overload, this returns the wrapped object's own descriptors
        /// with no editing, adding or filtering.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(this.InnerObj, attributes, true);
        }

        /// <summary>
        /// Gathers attributes from the property, then from the runtime type of obj, then the passed
        /// ones, and allAttr receives all three. The display values are picked only from the first
        /// two, and the first match wins, so an attribute on the property beats the same attribute
        /// on the class. obj must be non-null because obj.GetType() is called on it.
        /// </summary>
        protected CustomPropertyObject<TOther> CreatePropertyObject<TOther>(Attribute[] attributes, TOther obj, PropertyInfo info, out Attribute[] allAttr)
        {
            var attr = info.GetCustomAttributes(true).OfType<Attribute>();
            var oAttr = obj.GetType().GetCustomAttributes(true).OfType<Attribute>();

            var all = attr.Concat(oAttr);

            var all2 = all.Concat(attributes);

            allAttr = all2.ToArray<Attribute>();

            // Fallbacks when no attribute is found are category Misc, the property's name as
            // display name, an empty description, not read-only, and the converter registered for
            // the property type. A default CategoryAttribute maps to
            // CategoryAttribute.Default.Category, and a TypeConverterAttribute becomes a new
            // converter instance built from its type name.
            return new CustomPropertyObject<TOther>(
                        obj,
                        info,
                        GetAttribute<CategoryAttribute, string>(all, d => d.IsDefaultAttribute() ? CategoryAttribute.Default.Category : d.Category, "Misc"),
                        GetAttribute<DisplayNameAttribute, string>(all, d => d.DisplayName, info.Name),
                        GetAttribute<DescriptionAttribute, string>(all, d => d.Description, ""),
                        GetAttribute<ReadOnlyAttribute, bool>(all, d => d.IsReadOnly, false),
                        GetAttribute<TypeConverterAttribute, TypeConverter>(all, d => (TypeConverter)Activator.CreateInstance(Type.GetType(d.ConverterTypeName)), TypeDescriptor.GetConverter(info.PropertyType))
                        );
        }

        /// <summary>
        /// The value chosen from the first attribute of type TAttr, or defaultValue when there is none.
        /// </summary>
        private static TResult GetAttribute<TAttr, TResult>(IEnumerable<Attribute> attributes, Func<TAttr, TResult> select, TResult defaultValue)
        {
            TAttr attribute = attributes.OfType<TAttr>().FirstOrDefault();
            return attribute != null ? select(attribute) : defaultValue;
        }

        protected CustomPropertyObject<T> CreatePropertyObject(Attribute[] attributes, PropertyInfo info, out Attribute[] allAttr)
        {
            return CreatePropertyObject<T>(attributes, this.Object, info, out allAttr);
        }

        /// <summary>
        /// The base hook allows every edit. The descriptor overload resolves a PropertyInfo by name
        /// on the component type and the property object overload uses its Property, and both end
        /// here, so overriding this one covers all three.
        /// </summary>
        protected virtual bool AllowPropertyEdit(PropertyInfo info)
        {
            return true;
        }

        protected virtual bool AllowPropertyEdit(CustomPropertyObject<T> propertyObject, Attribute[] attr)
        {
            return AllowPropertyEdit(propertyObject.Property);
        }

        protected virtual bool AllowPropertyEdit(PropertyDescriptor propDesc)
        {
            return AllowPropertyEdit(propDesc.ComponentType.GetProperty(propDesc.Name));
        }
        /// <summary>
        /// Edit the property object created from custom type.  This can be used to; (1) Modify the Name, Category, DisplayName or Description properties
        /// (2) prevent this property from being added by setting Property = null.
        /// </summary>
        /// <param name="propertyObject"></param>
        protected virtual void EditPropertyObject(CustomPropertyObject<T> propertyObject, ref Attribute[] attr)
        {
        }

        /// <summary>
        /// Hook run after T's own properties are built; it receives an empty attribute array, and
        /// whatever it adds still passes through PropertyFilter.
        /// </summary>
        protected virtual void AddCustomProperties(List<PropertyDescriptor> newProps, Attribute[] attributes)
        {
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            var newProps = new List<PropertyDescriptor>();

            // extend properties defined by T
            var pdc = TypeDescriptor.GetProperties(InnerObj, true);

            foreach (PropertyDescriptor prop in pdc)
            {
                // The descriptor's attributes become the extra attributes, and the PropertyInfo is
                // looked up by name on the descriptor's component type.
                var cpo = CreatePropertyObject(prop.Attributes.OfType<Attribute>().ToArray(), prop.ComponentType.GetProperty(prop.Name), out var attr);
                // attr is passed by reference so a subclass may replace the attribute set the
                // descriptor will be built with.
                EditPropertyObject(cpo, ref attr);

                // A null Property means EditPropertyObject asked for the property to be left out.
                if (cpo.Property != null)
                {
                    var p = new CustomPropertyObjectDescriptor<T>(this, cpo, attr);
                    newProps.Add(p);
                }
            }

            AddCustomProperties(newProps, new Attribute[0]);

            var f = PropertyFilter;

            return new PropertyDescriptorCollection(newProps.Where(f).ToArray(), true);
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
    }

    /// <summary>
    /// Mutable holder of a property's display settings; OriginalName is null once Property has been
    /// cleared.
    /// </summary>
    public class CustomPropertyObject
    {
        public PropertyInfo Property;
        public string Category, DisplayName, Description;
        public bool ReadOnly;
        public TypeConverter TypeConverter;

        public string OriginalName => Property?.Name;

        public CustomPropertyObject()
        {
        }

        public CustomPropertyObject(PropertyInfo property, string category, string displayName, string description, bool bReadOnly, TypeConverter typeConverter)
        {
            Property = property;
            Category = category;
            DisplayName = displayName;
            Description = description;
            ReadOnly = bReadOnly;
            TypeConverter = typeConverter;
        }
    }

    public class CustomPropertyObject<T> : CustomPropertyObject
    {
        public T Object;

        public CustomPropertyObject()
        {
        }

        public CustomPropertyObject(T obj, PropertyInfo property, string category, string displayName, string description, bool bReadOnly, TypeConverter typeConverter)
            : base(property, category, displayName, description, bReadOnly, typeConverter)
        {
            Object = obj;
        }
    }
}
