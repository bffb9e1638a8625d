/*
 * A minimal feature whose name and default label are both null, while it reports itself as
 * available unconditionally.
 */
#region Using Declarations
using ValbeZa.Plugins.Features;

#endregion

namespace FeatureStubs
{
    internal sealed class StubFeature : FeatureBase
    {
        public static string GetDefaultLabel()
        {
            // Callers get null rather than a label and must handle that case.
            return null;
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
