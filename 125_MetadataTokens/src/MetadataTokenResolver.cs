/*
 * Resolves integer metadata tokens into runtime type and field handles through one cached module
 * handle.
 */
using System;
using System.Runtime.CompilerServices;

namespace MetadataTokens
{
	internal class MetadataTokenResolver
	{
		/// <summary>
		/// Taken once from the assembly's first module; tokens passed to both resolve methods are
		/// interpreted against that module.
		/// </summary>
		internal static ModuleHandle Module =	typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

		/// <summary>
		/// Marked non-inlinable, as are the other members.
		/// </summary>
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
