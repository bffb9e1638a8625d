/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each in the first
 * module of this class's own assembly, held in a static handle set at class initialization.
 */
namespace TokenResolution
{
    using System;
    using System.Runtime.CompilerServices;

    internal class MetadataTokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            // The token is looked up only in ModuleHandle's module, so it must come from that
            // module's metadata.
            return ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Index 0 picks the first module that GetModules returns.
        /// </summary>
        internal static ModuleHandle ModuleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
