/*
 * Converts integer metadata tokens into runtime type and field handles, always resolving them
 * against the first module of the assembly that declares this class.
 */
using System;
using System.Runtime.CompilerServices;

namespace Internal
{
    internal class TokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            return ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TokenResolver()
        {
        }

        /// <summary>
        /// The static initializer runs before either resolver first reads this field, so tokens
        /// must belong to that first module.
        /// </summary>
        internal static ModuleHandle ModuleHandle = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
