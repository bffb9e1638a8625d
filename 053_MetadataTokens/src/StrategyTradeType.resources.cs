/*
 * Resolves metadata tokens to runtime type and field handles, each looked up in the first module
 * of this class's assembly, which is captured once in a shared static field.
 */
namespace MetadataTokens {
    internal class MetadataTokenResolver {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) {
            return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle ResolveFieldHandle(int token) {
            return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver() {
        }
        /// <summary>
        /// Set once when the type is initialized; both resolve methods read it, so every token
        /// passed in must belong to this module.
        /// </summary>
        internal static System.ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
