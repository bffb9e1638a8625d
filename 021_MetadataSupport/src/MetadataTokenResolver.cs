/*
 * Turns metadata tokens into runtime type and field handles, looking each token up in the first
 * module of the assembly holding this class, which is read once into a shared static field.
 */
using System;
using System.Runtime.CompilerServices;

namespace MetadataSupport
{
	internal class MetadataTokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataTokenResolver.CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return MetadataTokenResolver.CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// Set during type initialization, before either resolver runs, so tokens are always read
		/// as belonging to this module.
		/// </summary>
		internal static ModuleHandle CurrentModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
