using System;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;

namespace MetadataTokens {
	internal class MetadataTokenResolver {
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
			// A token that is not a valid type token for that module throws.
			return Module.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token) {
			return Module.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokenResolver() {
		}

		/// <summary>
		/// Only the assembly's first module is used, so every token passed in must come from that
		/// module's metadata.
		/// </summary>
		internal static ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
