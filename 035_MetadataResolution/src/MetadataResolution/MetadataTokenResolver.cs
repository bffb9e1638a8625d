/*
 * Turns integer metadata tokens into runtime type and field handles by resolving them against the
 * first module of this class's own assembly, which a static field captures at type initialization.
 */
using System;
using System.Runtime.CompilerServices;

namespace MetadataResolution
{
	internal class MetadataTokenResolver
	{
		/// <summary>
		/// The resolve methods read tokens in this module's metadata.
		/// </summary>
		internal static ModuleHandle MainModuleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The token must name a type in that module, or the call throws.
			return MainModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MainModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}
	}
}
