/*
 * Resolves integer metadata tokens into runtime type and field handles, always looking them up in
 * the first module of the assembly that defines this class.
 */
namespace MetadataResolution
{
	internal class MetadataTokenResolver
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// The first module's handle is set once, when the type initializes, and both static
		/// resolvers share it.
		/// </summary>
		internal static System.ModuleHandle CurrentModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
