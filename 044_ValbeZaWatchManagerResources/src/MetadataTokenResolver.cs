/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each one against
 * the first module of the assembly that contains this class.
 */
using System;
using System.Runtime.CompilerServices;

using System.Reflection;
namespace ValbeZa.WatchManager.Resources
{
    internal class MetadataTokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return ModuleHandleOfAssembly.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return ModuleHandleOfAssembly.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        /// <summary>
        /// This is set once when the type initializes and both resolvers read it, so every token is
        /// interpreted against that single module.
        /// </summary>
        internal static ModuleHandle ModuleHandleOfAssembly = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
