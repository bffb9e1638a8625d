using ValbeZa.Plugins.Features;
namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature : FeatureBase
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
