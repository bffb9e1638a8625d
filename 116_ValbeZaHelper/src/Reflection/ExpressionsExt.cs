using System;
using System.Collections;
using System.Reflection;

namespace ValbeZa.Helper.Reflection
{
    public static class ExpressionsExt
    {
        /// <summary>
        /// Both accessors return null, so a caller must check before invoking.
        /// </summary>
        public static Func<T, TFieldType> GetFieldAccessor<T, TFieldType>(string fieldName)
        {
            return null;
        }

        public static Action<T, TFieldType> SetFieldAccessor<T, TFieldType>(string fieldName)
        {
            return null;
        }

        /// <summary>
        /// The collection held in the named instance field of the target or of one of its base classes; null when
        /// there is no such field or it holds no collection.
        /// </summary>
        public static ICollection AccessorFor(object target, string fieldName)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(target) as ICollection;
            }
            return null;
        }
    }
}
