using System;
using System.Runtime;
using System.Runtime.CompilerServices;
namespace App.Metadata
{
    internal class MetadataHandleResolver
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            // The token must be a type token from this module, or resolution throws.
            return MetadataHandleResolver.OwnModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return MetadataHandleResolver.OwnModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataHandleResolver()
        {
        }

        /// <summary>
        /// Set once during type initialization from the first module of this assembly; tokens
        /// passed below must belong to that module.
        /// </summary>
        internal static ModuleHandle OwnModuleHandle = typeof(MetadataHandleResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
