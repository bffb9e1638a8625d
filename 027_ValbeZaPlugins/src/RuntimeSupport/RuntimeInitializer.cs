using System;
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal class RuntimeInitializer
    {
        /// <summary>
        /// Never read or written in the shown code.
        /// </summary>
        private static bool initialized = false;

        /// <summary>
        /// NoInlining keeps this call as a distinct call site even though the body is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
namespace TokenResolution
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Handle of the first module returned by GetModules; tokens passed below are resolved only
        /// against that module, so a token from another module resolves to a different entry or
        /// throws.
        /// </summary>
        internal static System.ModuleHandle MainModuleHandle = typeof(TokenResolution.MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return MainModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return MainModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }
}
