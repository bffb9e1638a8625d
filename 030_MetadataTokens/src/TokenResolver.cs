namespace MetadataTokens
{
    internal class TokenResolver
    {
        /// <summary>
        /// Resolved once at type initialization; GetModules()[0] assumes the assembly's first
        /// module holds every token passed to the resolvers below, so tokens from other modules
        /// won't resolve.
        /// </summary>
        internal static System.ModuleHandle ModuleHandle = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token)
        {
            // Token must be a type token of this module.
            return ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeFieldHandle ResolveFieldHandle(int token)
        {
            return ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TokenResolver()
        {
        }
    }
}
