/*
 * Resolves serialized type names to loaded types for both the runtime serializer and Json.NET,
 * rewriting assembly names that start with either of two older product prefixes to the white-label
 * name. The product names are Base64 constants decoded when the class is first used. IsWhiteLabel
 * is fixed at false, which decides the pair that the Current and Other properties return.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json.Serialization;

namespace ValbeZa.Plugins.Utils
{
    public class CompatibilityBinder : SerializationBinder, ISerializationBinder
    {
        /// <summary>
        /// Replaces the Type deserialized by Newtonsoft.Json library
        /// </summary>
        public static readonly CompatibilityBinder Instance = new CompatibilityBinder();
        private static bool _isInitialized;
        public static readonly string OriginalProductName = Encoding.ASCII.GetString(Convert.FromBase64String("QWdlbmFUcmFkZXI="));
        public static readonly string OldWhiteLabelProductName = Encoding.ASCII.GetString(Convert.FromBase64String("SG9sZGVyVHJhZGVy"));
        public static readonly string OriginalProductShortName = Encoding.ASCII.GetString(Convert.FromBase64String("QVQ="));
        public static readonly string WhiteLabelProductName = Encoding.ASCII.GetString(Convert.FromBase64String("QWQ="));

        public static string CurrentProductName => IsWhiteLabel ? WhiteLabelProductName : OriginalProductName;
        public static string CurrentProductShortName => IsWhiteLabel ? OldWhiteLabelProductName : OriginalProductShortName;
        public static string OtherProductName => IsWhiteLabel ? OriginalProductName : WhiteLabelProductName;
        public static string OtherProductShortName => IsWhiteLabel ? OriginalProductShortName : OldWhiteLabelProductName;
        public static bool IsWhiteLabel => false;

        public override Type BindToType(string assemblyName, string typeName)
        {
            var name = assemblyName;
            // Other names are matched exactly as given.
            if (assemblyName != null && (assemblyName.StartsWith(OriginalProductShortName) || assemblyName.StartsWith(OldWhiteLabelProductName)))
                name = ConvertProductName(assemblyName);
            // Only assemblies already loaded are searched and none is loaded; more than one match
            // makes SingleOrDefault throw.
            var asm = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(a => a.FullName == name);
            if (asm == null)
                throw new Exception($"Could not load assembly {name}");
            var t = asm.GetType(typeName);
            if (t == null)
                throw new Exception($"Could not load type {typeName} from assembly {assemblyName}");
            return t;
        }

        /// <summary>
        /// Replaces the old white-label name first, then the short original name, both with the
        /// white-label name; a null input returns null.
        /// </summary>
        private static string ConvertProductName(string a) => a?.Replace(OldWhiteLabelProductName, WhiteLabelProductName).Replace(OriginalProductShortName, WhiteLabelProductName);
    }
}
