/*
 * Defines a correlation-matrix feature that always reports itself available and gives no name.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CorrelationMatrix
{
    internal sealed class CorrelationMatrixFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                // The cast only types the null literal, so Name yields null rather than any text.
                return (string)null;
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
