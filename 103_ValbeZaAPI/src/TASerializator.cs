using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Saves an indicator, strategy or other API object as a TAState (its type and the values of its parameters, the
    /// properties marked with ParameterAttribute) and makes a new object of that type with those values.
    /// </summary>
    public class TASerializator : ITASerializator
    {
        private readonly ICore _core;

        public TASerializator(ICore core)
        {
            _core = core;
        }

        /// <summary>
        /// Two states of the same type whose parameters have equal values; two nulls are equal.
        /// </summary>
        public bool Equals(TAState state1, TAState state2)
        {
            if (ReferenceEquals(state1, state2))
                return true;
            if (state1 == null || state2 == null || state1.FullTypeName != state2.FullTypeName || state1.Type != state2.Type)
                return false;
            var params1 = state1.Params ?? new List<TAParam>();
            var params2 = state2.Params ?? new List<TAParam>();
            return params1.Count == params2.Count && params1.All(a => params2.Any(b => AreParamsEqual(a, b)));
        }
        
        private bool AreParamsEqual(TAParam a, TAParam b)
        {
            return a.Name == b.Name && a.IsProperty == b.IsProperty && Equals(a.Value, b.Value);
        }

        /// <summary>
        /// Whether the item is of the state's type and its parameters have the state's values.
        /// </summary>
        public bool EqualsByParameters(IApiBase item, TAState state)
        {
            return ObjEqualsByParameters(item, state);
        }

        private bool ObjEqualsByParameters(object obj, TAState state)
        {
            return obj != null && state != null && obj.GetType().FullName == state.FullTypeName
                && ObjEqualsTAParams(obj, (state.Params ?? new List<TAParam>()).ToDictionary(p => p.Name));
        }

        private bool ObjEqualsTAParams(object obj, IDictionary<string, TAParam> dictionary)
        {
            var members = SavedMembers(obj.GetType()).ToList();
            TAParam value;
            return members.Count == dictionary.Count
                && members.All(m => dictionary.TryGetValue(m.Name, out value) && IsParamEqualsTo(((PropertyInfo)m).GetValue(obj, null), value));
        }

        public TAState Save(IApiBase item)
        {
            return Save(item, null);
        }

        /// <summary>
        /// Null for no item; the filter, when given, picks which parameters are saved.
        /// </summary>
        public TAState Save(IApiBase item, Func<object, MemberInfo, bool> filter)
        {
            return item == null ? null : SaveMember(item, filter);
        }

        private TAState SaveMember(object obj, Func<object, MemberInfo, bool> filter)
        {
            return new TAState
            {
                Name = (obj as IApiBase)?.Name ?? obj.GetType().Name,
                FullTypeName = obj.GetType().FullName,
                Type = GetTAType(obj),
                Params = SavedMembers(obj.GetType()).Where(m => filter == null || filter(obj, m))
                    .Select(m => new TAParam { Name = m.Name, Value = ToSavedValue(((PropertyInfo)m).GetValue(obj, null)) }).ToList()
            };
        }

        /// <summary>
        /// A new object of the state's type with the state's parameter values; null when no loaded assembly has the type.
        /// </summary>
        public IApiBase Restore(TAState state)
        {
            if (state?.FullTypeName == null)
                return null;
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(state.FullTypeName, false)).FirstOrDefault(t => t != null);
            return type == null ? null : InstantiateObject(state, type) as IApiBase;
        }

        private object InstantiateObject(TAState a, Type type)
        {
            var obj = Activator.CreateInstance(type);
            foreach (var param in a.Params ?? new List<TAParam>())
            {
                var property = type.GetProperty(param.Name);
                var field = property == null ? type.GetField(param.Name) : null;
                if (property != null && CanRestore(type, property))
                    property.SetValue(obj, RestoreTAObject(property.PropertyType, param.Value, type), null);
                else if (field != null && CanRestore(type, field))
                    field.SetValue(obj, RestoreTAObject(field.FieldType, param.Value, type));
            }
            return obj;
        }

        /// <summary>
        /// A member takes a saved value only when it can be written.
        /// </summary>
        private static bool CanRestore(Type type, PropertyInfo p)
        {
            return p.CanWrite && p.GetIndexParameters().Length == 0;
        }

        private static bool CanRestore(Type type, FieldInfo p)
        {
            return !p.IsInitOnly && !p.IsLiteral;
        }

        /// <summary>
        /// A copy of the target made from its saved parameters.
        /// </summary>
        private object RestoreMember(Type targetType, object target, Func<object, MemberInfo, bool> filter)
        {
            return target == null ? null : InstantiateObject(SaveMember(target, filter), targetType);
        }

        /// <summary>
        /// A saved value (as written, or read back from XML as text) in the member's type.
        /// </summary>
        private object RestoreTAObject(Type targetType, object o, Type instantiatedType)
        {
            if (o == null || targetType.IsInstanceOfType(o))
                return o;
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type.IsEnum)
                return Enum.Parse(type, Convert.ToString(o, CultureInfo.InvariantCulture));
            if (type == typeof(Color))
                return SerializableColor.FromString(Convert.ToString(o, CultureInfo.InvariantCulture));
            if (type == typeof(Font))
                return SerializableFont.FromString(Convert.ToString(o, CultureInfo.InvariantCulture));
            return Convert.ChangeType(o, type, CultureInfo.InvariantCulture);
        }

        private bool IsParamEqualsTo(object obj, TAParam value)
        {
            return Equals(ToSavedValue(obj), value.Value);
        }

        /// <summary>
        /// Values compare as the text they are saved as, so a value read back from XML equals the one saved.
        /// </summary>
        private bool Equals(object a, object b)
        {
            return object.Equals(a, b) || (a != null && b != null && Convert.ToString(a, CultureInfo.InvariantCulture) == Convert.ToString(b, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The parameters of a type that are saved: public readable and writable properties marked with
        /// ParameterAttribute whose values are plain (numbers, text, dates, enums), colours or fonts.
        /// </summary>
        private static IEnumerable<MemberInfo> SavedMembers(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => SupportSaveTest(type, p));
        }

        private static bool SupportSaveTest(Type type, MemberInfo m, bool member)
        {
            var property = m as PropertyInfo;
            if (property == null || !property.CanRead || !CanRestore(type, property))
                return false;
            var valueType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            return !member || valueType.IsPrimitive || valueType.IsEnum || valueType == typeof(string) || valueType == typeof(decimal) || valueType == typeof(DateTime) || valueType == typeof(Color) || valueType == typeof(Font);
        }

        private static bool SupportSaveTest(Type type, MemberInfo m)
        {
            return m.IsDefined(typeof(ParameterAttribute), true) && SupportSaveTest(type, m, true);
        }

        /// <summary>
        /// Enums are saved by name and colours and fonts as their serialized text, so that XML keeps them as text.
        /// </summary>
        private static object ToSavedValue(object value)
        {
            return value is Enum ? value.ToString() : value is Color ? SerializableColor.ToString((Color)value) : value is Font ? SerializableFont.ToString((Font)value) : value;
        }

        private static TAStateType GetTAType(object o)
        {
            if (o is IIndicator)
                return TAStateType.Indicator;
            if (o is IStrategy)
                return TAStateType.Strategy;
            if (o is IColumn)
                return TAStateType.Column;
            if (o is IScann)
                return TAStateType.Scann;
            if (o is IAlertHandler)
                return TAStateType.AlertHandler;
            return o is IScriptedCondition ? TAStateType.ScriptedCondition : TAStateType.Unknown;
        }
    }
}
