using System;
using System.Reflection;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// The key that a reference names: the Guid written in the text, or "_" (the key of the top, which
        /// references nothing) when the text holds none.
        /// </summary>
        public static string GetGuidFromString(string text)
        {
            var match = text == null ? Match.Empty : Regex.Match(text, "[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}");
            return match.Success ? new Guid(match.Value).ToString() : "_";
        }

        /// <summary>
        /// The key of an item under the parent's key: the item's Guid under the top ("_"), else the parent's Guid
        /// and the item's combined byte by byte, so that one item under two parents has two keys.
        /// </summary>
        public static string CombinedGuid(this string parentKey, Guid guid)
        {
            Guid parent;
            if (!Guid.TryParse(parentKey, out parent))
                return guid.ToString();
            var bytes = parent.ToByteArray();
            var other = guid.ToByteArray();
            for (var i = 0; i < bytes.Length; i++)
                bytes[i] ^= other[i];
            return new Guid(bytes).ToString();
        }
    }
}
