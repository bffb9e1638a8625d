/*
 * Defines a sealed feature that overrides FeatureBase with a fixed name and always reports itself
 * as available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Plugins.Features.Defaults
{
  internal sealed class DefaultFeature : FeatureBase
  {
    public override string Name
    {
      // NoInlining stops the runtime from inlining this getter into its callers.
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return "COT Report Manager";
      }
    }

    public override bool IsAvailable
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return true;
      }
    }
  }
}
