/*
 * Turns integer metadata tokens into runtime field and type handles, with both lookups going
 * through one shared module handle.
 */
namespace MetadataResolution
{
    using System;
    using System.Runtime.CompilerServices;

    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Set once, when the class is first used, from the first module of this class's assembly,
        /// so tokens must come from that module.
        /// </summary>
        internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token) => 
            moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) => 
            moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }
    }
}
