using System;
using System.Runtime.CompilerServices;

namespace ReflectionHandles
{
	internal class MetadataHandleResolver
	{
		/// <summary>
		/// Resolves against the first module of this assembly, so tokens must come from that
		/// module's metadata.
		/// </summary>
		internal static System.ModuleHandle CurrentModuleHandle = typeof(MetadataHandleResolver).Assembly.GetModules()[0].ModuleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetRuntimeTypeHandle(int token)
		{
			// A token not defined in that module throws rather than returning a handle.
			return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetRuntimeFieldHandle(int token)
		{
			return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}
	}
}
