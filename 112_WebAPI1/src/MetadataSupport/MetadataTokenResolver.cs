/*
 * Resolves integer metadata tokens into runtime type and field handles, using the first module of
 * this class's assembly, which is captured once in a static field.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MetadataSupport
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Index zero is the manifest module, so tokens must belong to it.
        /// </summary>
        internal static ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }
    }
}
