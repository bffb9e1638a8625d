/*
 * Resolves metadata tokens into runtime type and field handles against one module handle, which a
 * static field captures once from the first module of this class's assembly.
 */
using System;
using System.Runtime.CompilerServices;

namespace MetadataResolution
{
    internal class MetadataResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return MetadataResolver.ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return MetadataResolver.ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataResolver()
        {
        }

        /// <summary>
        /// The static initializer runs before either resolver reads this field, so both resolve
        /// tokens against the same handle.
        /// </summary>
        internal static ModuleHandle ModuleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
