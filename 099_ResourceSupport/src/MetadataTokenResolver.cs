/*
 * Converts integer metadata tokens into runtime type and field handles, looking each token up in
 * the first module of the assembly that contains this class.
 */
using System;
using System.Runtime.CompilerServices;

namespace ResourceSupport
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Set once during static initialization and shared by both resolvers, so every token is
        /// read against this single module.
        /// </summary>
        internal static ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return Module.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return Module.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }
}
