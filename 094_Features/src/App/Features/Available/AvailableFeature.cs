/*
 * Supplies a sealed FeatureBase subclass that reports a null Name and always reports itself
 * available through IsAvailable.
 */
using ValbeZa.Plugins.Features;

namespace App.Features.Available
{
  internal sealed class AvailableFeature : FeatureBase
  {
    public AvailableFeature()
    {
    }

    public override string Name
    {
      get
      {
                return null;
      }
    }

    public override bool IsAvailable
    {
      get
      {
                return true;
      }
    }
  }
}
