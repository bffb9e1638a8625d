/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each in one shared
 * module handle taken from this class's own assembly.
 */
using System;

namespace TokenResolution
{
	internal class MetadataTokenResolver
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The token must name a type in that module.
			return Module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			// The token must name a field in that module.
			return Module.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// Set by the static initializer, so it exists before either resolve method runs; index 0
		/// takes the first module returned by GetModules.
		/// </summary>
		internal static global::System.ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
