/*
 * Maps integer metadata tokens to runtime type and field handles, resolving both through one
 * module handle taken from the first module of this class's assembly.
 */
using System;
using System.Runtime.CompilerServices;
#pragma warning disable

namespace MetadataHandles
{
	internal class MetadataResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataResolver()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return MetadataResolver.CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return MetadataResolver.CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Computed once during static initialization, before either lookup method can run.
		/// </summary>
		internal static ModuleHandle CurrentModuleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
