/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each one through a
 * module handle taken once from the first module of the containing assembly.
 */
using System;
using System.Runtime.CompilerServices;

namespace Runtime.Metadata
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
		/// Set during type initialization, before either lookup can run, so both methods read every
		/// token against this one module.
		/// </summary>
		internal static ModuleHandle CurrentModuleHandle = typeof(MetadataHandleResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
