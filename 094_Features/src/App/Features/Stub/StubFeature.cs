/*
 * Sealed FeatureBase subclass with an empty public constructor, where Name returns null and
 * IsAvailable returns constant true.
 */
using ValbeZa.Plugins.Features;

namespace App.Features.Stub
{
  internal sealed class StubFeature : FeatureBase
  {
    public StubFeature()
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
