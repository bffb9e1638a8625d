/*
 * A sealed feature whose name is read from the FeatureIndicator label on each get and which always
 * reports itself as available.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.Versioning;
namespace ValbeZa.API
{
    internal sealed class IndicatorsFeature : FeatureBase
    {
        public override string Name { get { return Properties.Labels.FeatureIndicator; } }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
