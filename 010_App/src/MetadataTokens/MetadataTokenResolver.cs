/*
 * Maps integer metadata tokens to runtime type and field handles. Each lookup uses the handle of
 * the first module in the assembly that declares this class. That handle is read once, when the
 * static field initializes, and both lookups share it.
 */
using System;

namespace MetadataTokens
{
    internal class MetadataTokenResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }

        /// <summary>
        /// Tokens must come from the metadata of module index 0, or the lookups fail or return
        /// another entry.
        /// </summary>
        internal static ModuleHandle CurrentModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
