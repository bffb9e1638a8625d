/*
 * Caches this assembly's manifest module in a static field, filled once by the static constructor
 * before first use.
 */
using System.Reflection;
#nullable disable
namespace ModuleMetadata
{
  internal class MetadataResolver
  {
    internal static Module ManifestModule;

    static MetadataResolver()
    {
      ManifestModule = typeof(MetadataResolver).Assembly.ManifestModule;
    }

    internal static void ValidateToken(int typemdt)
    {
    }
  }
}
