/*
 * Turns integer metadata tokens into runtime type and field handles, resolving both against one
 * cached module handle taken from the first module of this class's assembly.
 */
using System.Runtime.CompilerServices;

namespace MetadataHelpers
{
	internal class MetadataTokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return mainModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return mainModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// This is set once by the static initializer, so it is ready before either resolve method
		/// runs.
		/// </summary>
		internal static System.ModuleHandle mainModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
