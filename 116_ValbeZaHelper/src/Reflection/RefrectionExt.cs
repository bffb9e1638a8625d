/*
 * Reflection helpers for matching members to property-access lambdas, looking up attributes,
 * converters and UI editors, reading and writing properties and fields by name, and tracing or
 * invoking methods. Property names come from expression trees whose body must be a member access.
 * The field helpers share FindField, which can walk up base types. Attribute and converter lookups
 * return null or false when nothing is found, while the by-name getters and setters throw when the
 * member is missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ValbeZa.Helper.Reflection
{
    public static class RefrectionExt
    {
        /// <summary>
        /// Type.GetType returns null when the name cannot be resolved, so such attributes never
        /// match in GetUITypeEditor.
        /// </summary>
        private static Type GetEditorBaseType(this EditorAttribute attribute)
        {
            return Type.GetType(attribute.EditorBaseTypeName);
        }

        /// <summary>
        /// Expects a lambda such as () =&gt; obj.Name; any other body, or a field access, makes the
        /// casts throw InvalidCastException. Only names are compared, so a same-named property of
        /// another type also matches.
        /// </summary>
        public static bool IsNamedBy<TRes>(this MemberInfo info, Expression<Func<TRes>> propertyExpression)
        {
            var memberExpression = (MemberExpression)propertyExpression.Body;

            var propInfo = (PropertyInfo)memberExpression.Member;

            return propInfo.Name == info.Name;
        }

        public static bool IsNamedBy<TRes>(this PropertyDescriptor descriptor, Expression<Func<TRes>> propertyExpression)
        {
            var memberExpression = (MemberExpression)propertyExpression.Body;

            var propInfo = (PropertyInfo)memberExpression.Member;

            return propInfo.Name == descriptor.Name;
        }

        public static bool HasAttribute(this MemberInfo info, Type type)
        {
            return info.GetCustomAttributes(type, true).Any();
        }

        public static T GetAttribute<T>(this MemberInfo info) where T : Attribute
        {
            return info.GetCustomAttributes(typeof(T), true).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike the MemberInfo overload, this uses IsAssignableFrom, so attributes derived from
        /// type count too.
        /// </summary>
        public static bool HasAttribute(this PropertyDescriptor desc, Type type)
        {
            return desc.Attributes.OfType<Attribute>().Any(d => type.IsAssignableFrom(d.GetType()));
        }

        /// <summary>
        /// Looks at the runtime type of obj, including inherited attributes; obj must be non-null.
        /// </summary>
        public static bool HasAttribute(this object obj, Type type)
        {
            return obj.GetType().GetCustomAttributes(type, true).Any();
        }

        public static bool HasAttribute<TAttribute>(this object obj) where TAttribute : Attribute
        {
            var attributes = obj.GetType().GetCustomAttributes(typeof(TAttribute), true);
            return attributes.Any(a => a is TAttribute);
        }

        public static bool HasParameterlessConstructor(this Type type)
        {
            // find any public constructor that can be called with zero parameters
            return type.GetConstructors().Any(c => c.GetParameters().Length == 0);
        }

        public static TypeConverter GetConverter(this Type type)
        {
            return TypeDescriptor.GetConverter(type);
        }

        /// <summary>
        /// A TypeConverterAttribute on the property wins over the converter registered for its
        /// type, and fields and other members give null.
        /// </summary>
        public static TypeConverter GetConverter(this MemberInfo info)
        {
            var prop = info as PropertyInfo;
            if (prop == null)
                return null;

            var cnvAttr = prop.GetAttribute<TypeConverterAttribute>();
            if (cnvAttr != null)
                return (TypeConverter)Activator.CreateInstance(Type.GetType(cnvAttr.ConverterTypeName));

            return TypeDescriptor.GetConverter(prop.PropertyType);
        }

        /// <summary>
        /// Reads only attributes declared directly on the member, and only those whose base type
        /// resolves to UITypeEditor; an unresolvable editor type name gives null.
        /// </summary>
        public static UITypeEditor GetUITypeEditor(this MemberInfo info)
        {
            var editorAttribute = info.GetCustomAttributes(typeof(EditorAttribute), false)
                .OfType<EditorAttribute>()
                .FirstOrDefault(attr => attr.GetEditorBaseType() == typeof(System.Drawing.Design.UITypeEditor));

            if (editorAttribute == null)
                return null;

            var editorType = Type.GetType(editorAttribute.EditorTypeName);
            if (editorType == null)
                return null;

            return Activator.CreateInstance(editorType) as UITypeEditor;
        }

        /// <summary>
        /// Returns null for members that are neither properties nor fields, such as methods or
        /// events.
        /// </summary>
        public static Type GetMemberType(this MemberInfo info)
        {
            if (info is PropertyInfo)
                return ((PropertyInfo)info).PropertyType;

            if (info is FieldInfo)
                return ((FieldInfo)info).FieldType;
            return null;
        }

        /// <summary>
        /// The body must be a member access like o =&gt; o.Name. This also returns the name for
        /// fields, whereas GetPropertyInfo gives null for them.
        /// </summary>
        public static string GetPropertyName<TObj, TRes>(this TObj obj, Expression<Func<TObj, TRes>> propertyExpression)
        {
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }

        public static PropertyInfo GetPropertyInfo<TObj, TRes>(this TObj obj, Expression<Func<TObj, TRes>> propertyExpression)
        {
            return ((MemberExpression)propertyExpression.Body).Member as PropertyInfo;
        }

        /// <summary>
        /// propertyName must name a public instance property of the runtime type; otherwise
        /// GetProperty returns null and the next line throws.
        /// </summary>
        public static void SetProperty<TVal>(this object obj, string propertyName, TVal value)
        {
            var prop = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
            prop.SetValue(obj, value, new object[] { });
        }

        public static void SetProperty<TObj, TProp>(this TObj obj, Expression<Func<TObj, TProp>> propertyExpression, TProp value)
        {
            obj.SetProperty(obj.GetPropertyName(propertyExpression), value);
        }

        /// <summary>
        /// Same lookup as SetProperty. The cast to TVal throws InvalidCastException when the stored
        /// type differs, and unboxing a null value into a value-type TVal throws
        /// NullReferenceException.
        /// </summary>
        public static TVal GetProperty<TVal>(this object obj, string propertyName)
        {
            var prop = obj.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);

            return (TVal)prop.GetValue(obj, new object[] { });
        }

        public static TVal GetField<TVal>(this object obj, string fieldName, bool nested=false)
        {
            var fieldInfo = FindField(obj.GetType(), fieldName, nested);
            return (TVal)fieldInfo.GetValue(obj);
        }

        public static void SetField<TVal>(this object obj, string fieldName, TVal value, bool nested = false)
        {
            var fieldInfo = FindField(obj.GetType(), fieldName, nested);
            fieldInfo.SetValue(obj, value);
        }

        /// <summary>
        /// Searches public and non-public instance fields. GetField on a derived type does not
        /// return private fields declared in a base type, so when nested is set the loop retries on
        /// each base type. For a private field in B read through a D : B, the lookup on D gives
        /// null and the one on B finds it. Without a match the result is null and the caller's
        /// GetValue or SetValue throws.
        /// </summary>
        private static FieldInfo FindField(Type type, string fieldName, bool nested)
        {
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | (nested ? BindingFlags.FlattenHierarchy : 0);
            var fieldInfo = type.GetField(fieldName, flags);
            while (fieldInfo == null && nested && type.BaseType != null)
            {
                type = type.BaseType;
                fieldInfo = type.GetField(fieldName, flags);
            }
            return fieldInfo;
        }

        /// <summary>
        /// No BrowsableAttribute means browsable; otherwise any attribute with Browsable true
        /// decides, and inherited attributes are not consulted.
        /// </summary>
        public static bool IsBrowsable(this MemberInfo info)
        {
            var results = info.GetCustomAttributes(typeof(BrowsableAttribute), false)
                .OfType<BrowsableAttribute>();
            if (results.Any())
                return results.Any(a => a.Browsable);
            return true;
        }

        public static bool IsXmlIgnore(this MemberInfo info)
        {
            var results = info.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), false)
                .OfType<System.Xml.Serialization.XmlIgnoreAttribute>();
            return results.Any();
        }

        public static IEnumerable<TEnum> GetEnumValues<TEnum>()
        {
            return Enum.GetValues(typeof(TEnum)).OfType<TEnum>();
        }

        /// <summary>
        /// True for indexers, which take index parameters.
        /// </summary>
        public static bool IsIndex(this PropertyInfo info)
        {
            return info.GetIndexParameters().Any();
        }

        /// <summary>
        /// Creates human readable trace from System.Delegate
        /// Use it with Stopwatch, e.g.:
        /// 
        /// var watch = new Stopwatch();
        /// watch.Start();
        /// tthis.TimerElapsed += Test;
        /// var tttt = this.TimerElapsed.ToTraceString();
        /// Trace.TraceInformation(string.Format("Getting trace took: {0}", watch.Elapsed));
        /// watch.Restart();
        /// tthis.TimerElapsed -= Test;
        /// watch.Stop();
        /// Trace.TraceInformation(string.Format("Unsubscribing took: {0}", watch.Elapsed));
        /// </summary>
        /// <param name="delegate">Any delegate object</param>
        /// <returns>String built out of Target and Method subtituting nulls with empty strings</returns>
        public static string ToTraceString(this Delegate @delegate)
        {
            // Returns null for a null delegate. Otherwise it writes one line per invocation-list
            // entry with target and method, and a static method's null target prints as empty.
            if ((@delegate == null) || (@delegate.GetInvocationList() == null))
                return null;
            var trace = from del in @delegate.GetInvocationList()
                        select String.Format("{0}.{1}()", del.Target, del.Method);
            return String.Join(Environment.NewLine, trace.ToArray());
        }

        // für WFO Add Filter
        public static void InvokeMethod(this object obj, string methodName, params object[] parameters)
        {
            // Searches only non-public methods, instance or static. The first method with a
            // matching name is taken whatever its parameters, and the call does nothing when none
            // is found. Private methods of base classes are not found.
            var mInfo = (from method in obj.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.OptionalParamBinding)
                         where method.Name == methodName
                         select method).FirstOrDefault();

            if (mInfo != null)
                mInfo.Invoke(obj, parameters);
        }

    }
}
