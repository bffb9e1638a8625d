using System;
using System.Runtime.CompilerServices;

namespace Metadata
{
	internal class MetadataTokenResolver
	{
		/// <summary>
		/// Not inlined, so each lookup stays a separate call.
		/// </summary>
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

		/// <summary>
		/// Uses this assembly's first module, so tokens must come from that module's metadata
		/// tables.
		/// </summary>
		internal static ModuleHandle CurrentModuleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
