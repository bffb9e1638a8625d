/*
 * A plugin feature that always reports itself available and gives a null name, by overriding two
 * FeatureBase properties.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using System.Windows.Forms;

namespace Features
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
        public override string Name
        {
            get
            {
                // Returns null rather than text, so callers reading Name get no string.
                return null;
            }
        }
    }
}
