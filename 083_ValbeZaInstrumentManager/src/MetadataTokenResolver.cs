/*
 * Turns integer metadata tokens into runtime type and field handles, resolving each against the
 * first module of the assembly that contains this class, which is held in one shared static
 * handle.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.InstrumentManager
{
    internal class MetadataTokenResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(Int32 token)
        {
            return MainModule.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(Int32 token)
        {
            return MainModule.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }
        /// <summary>
        /// Both resolvers read this static, and the runtime initialises it before its first use;
        /// index 0 of GetModules is taken as the module that defines the tokens.
        /// </summary>
        internal static ModuleHandle MainModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
