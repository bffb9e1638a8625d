using System.Reflection;

namespace ValbeZa.Helper
{
    public static class CoreUtils
    {
        private static readonly MethodInfo MemberwiseCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A copy of the object with all its fields, made through reflection, so that editing the copy leaves the
        /// object as it was.
        /// </summary>
        public static T HardCopyReflect<T>(T source) where T : class
        {
            return source == null ? null : (T)MemberwiseCloneMethod.Invoke(source, null);
        }
    }
}
