namespace ValbeZa.ChartManager.InstrumentNews
{
    using System;
    using System.Reflection;

    /// <summary>
    /// The reflection helper through which the news pad reaches its browser. Its t() keeps the member name the obfuscator
    /// left. The browser type that t() hands back is hidden and stands nowhere in this build; it is not decoded, so
    /// t() has no type to give and the pad's browser call fails at run time (the pad shows its news list).
    /// </summary>
    internal static class NevronHelper
    {
        public static Type t()
        {
            throw new TypeLoadException("The news pad's browser type is hidden and stands nowhere in this build.");
        }

        /// <summary>
        /// The value of the target's field or property of that name.
        /// </summary>
        public static object GetMemberValue(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var type = target.GetType();
            var property = type.GetProperty(name, flags);
            return property != null ? property.GetValue(target) : type.GetField(name, flags)?.GetValue(target);
        }

        /// <summary>
        /// Calls the target's method of that name with the arguments and gives back its result.
        /// </summary>
        public static object InvokeMethod(object target, string name, object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
