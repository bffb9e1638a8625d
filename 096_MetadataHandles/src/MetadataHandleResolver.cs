/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each against the
 * first module of this class's assembly, which is cached in a static field when the class
 * initializes.
 */
using System;
using System.Runtime.CompilerServices;

namespace MetadataHandles
{
    internal class MetadataHandleResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataHandleResolver()
        {
        }

        /// <summary>
        /// Index 0 takes the first module from GetModules, so tokens given to either method must be
        /// valid in that module.
        /// </summary>
        internal static ModuleHandle CurrentModuleHandle = typeof(MetadataHandleResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
