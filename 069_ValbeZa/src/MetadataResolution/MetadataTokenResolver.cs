using System;
using System.Runtime.CompilerServices;

namespace MetadataResolution
{
  internal class MetadataTokenResolver
  {
    /// <summary>
    /// Only the first module of this assembly is used, so tokens must come from that module's
    /// metadata; tokens from any other module resolve wrongly or throw.
    /// </summary>
    internal static ModuleHandle ResolvingModule = typeof (MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle ResolveTypeHandle(int token)
    {
      // Invalid or mismatched tokens throw rather than returning an empty handle.
      return ResolvingModule.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeFieldHandle ResolveFieldHandle(int token)
    {
      return ResolvingModule.GetRuntimeFieldHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MetadataTokenResolver()
    {
    }
  }
}
