/*
 * Resolves integer metadata tokens into runtime type and field handles, always within the first
 * module of the assembly that contains this class.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValmeTor.Stops.PivotFast
{
	internal class MetadataTokenResolver
    {
        /// <summary>
        /// Captured once, at type initialization; tokens passed below are read against this
        /// module's metadata, so a token from another module resolves wrongly or throws.
        /// </summary>
        internal static ModuleHandle OwnModule = typeof (MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [MethodImpl (MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
          return MetadataTokenResolver.OwnModule.GetRuntimeTypeHandleFromMetadataToken (token);
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
          // A field token must be used here, not a type token.
          return MetadataTokenResolver.OwnModule.GetRuntimeFieldHandleFromMetadataToken (token);
        }
    }
}
