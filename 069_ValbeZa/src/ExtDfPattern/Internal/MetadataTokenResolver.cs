/*
 * Resolves integer metadata tokens into runtime type and field handles, using one static handle to
 * the first module of the assembly that holds this class.
 */
namespace ExtDfPattern.Internal
{
  internal class MetadataTokenResolver
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static global::System.RuntimeTypeHandle GetTypeHandle(int token) => MetadataTokenResolver.AssemblyModule.GetRuntimeTypeHandleFromMetadataToken(token);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static global::System.RuntimeFieldHandle GetFieldHandle(int token) => MetadataTokenResolver.AssemblyModule.GetRuntimeFieldHandleFromMetadataToken(token);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public MetadataTokenResolver()
      : base()
    {
    }
    /// <summary>
    /// Both resolvers read this handle, which is set once when the type initializes. Tokens passed
    /// to them must belong to module zero.
    /// </summary>
    internal static global::System.ModuleHandle AssemblyModule = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
  }
}
