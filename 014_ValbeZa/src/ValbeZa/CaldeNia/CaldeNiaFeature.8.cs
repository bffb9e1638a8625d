#pragma warning disable 1591

namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature  : ValbeZa.Plugins.Features.FeatureBase
    {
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

#pragma warning restore 1591
