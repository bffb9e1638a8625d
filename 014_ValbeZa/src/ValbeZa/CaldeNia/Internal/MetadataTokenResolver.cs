using System;

namespace ValbeZa.CaldeNia.Internal
{
    internal class MetadataTokenResolver
    {
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) => ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        internal static RuntimeFieldHandle ResolveFieldHandle(int token) => ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        internal static ModuleHandle ModuleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
