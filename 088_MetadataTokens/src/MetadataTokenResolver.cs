/*
 * Turns raw metadata tokens into runtime type and field handles, both resolved against the first
 * module of the assembly that declares this class, whose handle a static initializer stores before
 * either method runs.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace MetadataTokens
{
	internal class MetadataTokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver()
		{
		}

		/// <summary>
		/// Index 0 takes only the first module from GetModules, so every token is looked up in that
		/// module's metadata tables.
		/// </summary>
		internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
