using System;

namespace MetadataHandles
{
	internal class MetadataResolver
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// Tokens resolve only against the first module of this assembly; a token from another
			// module throws.
			return MetadataResolver.MetadataModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			// Field tokens share the same module scope as type tokens.
			return MetadataResolver.MetadataModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataResolver()
		{
		}

		/// <summary>
		/// Captured once at type initialization; GetModules()[0] is the manifest module for a
		/// single-module assembly.
		/// </summary>
		internal static ModuleHandle MetadataModuleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
