/*
 * Resolves integer metadata tokens into runtime type and field handles, both looked up in one
 * static module handle taken from the assembly that declares this class.
 */
namespace ValmeTor.Stop_PivotMedium
{
	internal class MetadataTokenResolver
	{
		/// <summary>
		/// Index 0 takes the first module the assembly reports, and the handle is read once when
		/// the type initializes.
		/// </summary>
		internal static System.ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return Module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return Module.GetRuntimeFieldHandleFromMetadataToken(token);
		}
	}
}
