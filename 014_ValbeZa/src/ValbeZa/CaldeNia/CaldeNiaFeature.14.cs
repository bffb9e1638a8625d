using System.Windows.Forms;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CaldeNia
{
    /// <summary>
    /// Feature class for CaldeNia
    /// </summary>
    public class CaldeNiaFeature : FeatureBase
    {
        public override string Name
        {
            get { return null; }
        }
        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
