using global::ValbeZa.Plugins;
using global::ValbeZa.Plugins.Features;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Features
{
  internal sealed class StartupFeature : FeatureBase
  {
    public override bool IsAvailable
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return true;
      }
    }

    public override string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Resources are looked up in this assembly.
        return (string) new ResourceManager("Qo1jlhAJZTLyV1KmrT.Resources.bDSVe22lCRu9swWKtc9", Assembly.GetExecutingAssembly()).GetObject("wrfptqnHtMJAww9wgT");
      }
    }

    /// <summary>
    /// Runs once, before the first use of this type, so both StartupHelper calls complete before
    /// any property is read; an exception here makes the type unusable.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static StartupFeature()
    {
      StartupHelper.wQfmaXmfEO();
      StartupHelper.dnayAegjt();
    }
  }
}
