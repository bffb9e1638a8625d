/*
 * Turns integer metadata tokens into runtime type or field handles by looking them up in the first
 * module of the assembly that declares this class.
 */
using System;
namespace MetadataHandles
{
	internal class MetadataHandleResolver
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// The token is read against that single module, so it has to be a type token defined
			// or referenced there.
			return AssemblyModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return AssemblyModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataHandleResolver()
		{
		}

		/// <summary>
		/// This static field is set once, during type initialization, and both resolver methods
		/// share it.
		/// </summary>
		internal static ModuleHandle AssemblyModuleHandle = typeof(MetadataHandleResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
