using ValbeZa.Plugins.Features;
using ValbeZa.CaldeNia;
using ValbeZa.CaldeNia.Resources;
using ValbeZa.Plugins;

namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature: FeatureBase
    {

        public override string Name
        {
            get
            {
                return Strings.Caption;
            }
        }


        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
