/*
 * Turns metadata tokens into runtime type and field handles, always looked up in the first module
 * of this class's own assembly, whose handle is cached once in a static field.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Metadata
{
    internal class MetadataResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataResolver()
        {
        }

        /// <summary>
        /// The static initializer sets this before either resolve method runs, so tokens passed in
        /// must come from this module.
        /// </summary>
        internal static ModuleHandle CurrentModule = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
