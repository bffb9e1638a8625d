/*
 * Sealed FeatureBase subclass built by an empty constructor, reporting a null Name and
 * availability that never turns false.
 */
using ValbeZa.Plugins.Features;

namespace App.Features.Unnamed
{
  internal sealed class UnnamedFeature : FeatureBase
  {
    public UnnamedFeature()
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
