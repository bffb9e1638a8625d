using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.UserControls;
using ValbeZa.Helper;
using ValbeZa.Custom;
using ValbeZa.Plugins.Features;
namespace ValbeZa.CaldeNia
{
	public class CaldeNiaFeature : FeatureBase
    {
        public override string Name
        {
            get { return "CaldeNia"; }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
