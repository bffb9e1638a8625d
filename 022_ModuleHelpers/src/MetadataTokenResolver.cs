namespace ModuleHelpers
{
	internal class MetadataTokenResolver
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The token must name a type in that module.
			return module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return module.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// Tokens only have meaning inside one module, so both resolvers use this assembly's first
		/// module, captured once at type initialization.
		/// </summary>
		internal static System.ModuleHandle module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
