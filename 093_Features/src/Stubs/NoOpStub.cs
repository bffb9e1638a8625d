/*
 * Holds an empty static method and an empty constructor, both kept from being inlined, plus a
 * static flag.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Stubs
{
  internal class NoOpStub
  {
    private static bool initialized;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Warmup()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public NoOpStub()
    {
    }
  }
}
