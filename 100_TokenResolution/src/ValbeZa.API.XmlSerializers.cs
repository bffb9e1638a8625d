/*
 * Turns metadata tokens into runtime type and field handles for this assembly's first module,
 * whose handle is read once into a static field when the class initializes; both resolvers go
 * through that shared handle.
 */
using System;

namespace TokenResolution
{
    internal class TokenResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TokenResolver()
        {
        }

        /// <summary>
        /// Tokens given to either resolver must come from this first module's metadata.
        /// </summary>
        internal static System.ModuleHandle CurrentModule = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
