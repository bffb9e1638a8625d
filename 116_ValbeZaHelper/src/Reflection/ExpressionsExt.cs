using System;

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
    }
}
