/*
 * Describes a feature whose name is the fixed string "PSv2" and which reports itself available
 * without any check; all other behaviour is inherited from FeatureBase.
 */
using System.Drawing.Imaging;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;

namespace ExchangeFeatures
{
     internal sealed class ExchangeFeature : FeatureBase
        {

            #region Public properties

            /// <summary>
            /// Feature name
            /// </summary>
            public override string Name { get { return "PSv2"; } }

            /// <summary>
            /// Is plugin available
            /// </summary>
            public override bool IsAvailable { get { return true; } }

            #endregion
        }

}
