/*
 * Builds a readable text dump of an object by reflection. Collections go through DumpEnumerable,
 * which writes a header and then one line per non-null item. Other objects print their runtime
 * type name, then their public readable non-indexed instance properties, then their public
 * instance fields, each group sorted by name. Nested values are expanded recursively only when
 * requested, down to a depth limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Containse dump methods
    /// </summary>
    public static class Dumper
    {
        /// <summary>
        /// Takes object, returns it textual representation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(object obj, bool dumpInnerObjects = false, int maxInnerObjectsLevel = 1)
        {
            if (obj == null) return "null";

            StringBuilder sb = new StringBuilder();
            Type t = obj.GetType();

            IEnumerable enumerable = obj as IEnumerable;
            if (enumerable != null)
            {
                DumpEnumerable(sb, enumerable, 0);
            }
            else
            {
                sb.AppendFormat("{0}:{1}", t.FullName, Environment.NewLine);

                foreach (PropertyInfo property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.Name))
                {
                    // Indexers are skipped because GetValue with no index arguments cannot read
                    // them.
                    if (!property.CanRead || property.GetIndexParameters().Length > 0) continue;

                    object value = property.GetValue(obj, null);
                    // Strings and primitives always print through ToString. Other non-null values,
                    // including decimal, DateTime and enums since they are not primitive, are
                    // expanded when asked. With maxInnerObjectsLevel 1 the nested call gets 0, so
                    // its own members print as plain ToString.
                    bool dumpInner = dumpInnerObjects && maxInnerObjectsLevel > 0 && value != null
                        && !value.GetType().IsPrimitive && !IsOfType(value, typeof(string));
                    sb.AppendFormat("{0} = {1}{2}",
                        property.Name,
                        dumpInner ? ToString(value, true, maxInnerObjectsLevel - 1) : (value ?? "null").ToString(),
                        Environment.NewLine);
                }

                foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.Name))
                {
                    object value = field.GetValue(obj);
                    bool dumpInner = dumpInnerObjects && maxInnerObjectsLevel > 0 && value != null
                        && !value.GetType().IsPrimitive && !IsOfType(value, typeof(string));
                    sb.AppendFormat("{0} = {1}{2}",
                        field.Name,
                        dumpInner ? ToString(value, true, maxInnerObjectsLevel - 1) : (value ?? "null").ToString(),
                        Environment.NewLine);
                }
            }

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DumpEnumerable(StringBuilder sb, IEnumerable enumerable, int indent)
        {
            if (enumerable != null)
            {
                bool headerWritten = false;

                foreach (var item in enumerable)
                {
                    if (item != null)
                    {
                        if (!headerWritten)
                        {
                            // First iteration
                            headerWritten = true;
                            // The count enumerates the collection a second time and includes null
                            // items, while the type shown is that of the first non-null item. An
                            // empty or all-null collection writes nothing, so the dump is an empty
                            // string.
                            sb.AppendFormat("Collection with {0} entries of type {1}: {2}",
                                enumerable.Cast<object>().Count(),
                                item.GetType().FullName,
                                Environment.NewLine);
                        }

                        // Items are dumped with default arguments, so their members are never
                        // expanded; the only caller passes indent 0, so no padding is added.
                        sb.Append(new string(' ', indent * 2)).AppendLine(ToString(item));
                    }
                }
            }
        }

        /// <summary>
        /// Exact runtime type match: derived types are not treated as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsOfType(object obj, Type type)
        {
            return obj.GetType() == type;
        }
    }
}
