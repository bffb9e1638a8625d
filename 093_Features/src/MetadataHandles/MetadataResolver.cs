/*
 * Turns metadata tokens into runtime type and field handles, resolving each token against the
 * first module of the assembly that declares this class, captured once in a static handle shared
 * by both lookups.
 */
using System;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Cryptography;

namespace MetadataHandles
{
  internal class MetadataResolver
  {
    /// <summary>
    /// Set once when the class is first used, so every later lookup reuses this module handle.
    /// </summary>
    internal static ModuleHandle CurrentModuleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle GetTypeHandle(int token)
    {
      return CurrentModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeFieldHandle GetFieldHandle(int token)
    {
      return CurrentModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MetadataResolver()
    {
    }
  }
}
