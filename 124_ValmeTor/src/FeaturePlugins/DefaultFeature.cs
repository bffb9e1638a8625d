using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ValbeZa.API;

using ValmeTor.PreferenceManager;
using ValmeTor.Base;
using ValbeZa.UserControls;
using ValbeZa.Base;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.CommonResources;
using ValbeZa.MassCompileTemplates;
using ValbeZa.Controls;
using ValbeZa.Properties;

namespace FeaturePlugins
{
    /// <summary>
    /// Default feature registered with the host; it has no state, only the two overridden
    /// properties below.
    /// </summary>
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                // The display name is built at each read by concatenating ten decoded parts, so
                // each access yields a newly built string.
                return '铎'.DecodeText() + '蛐'.DecodeText() + 24401.DecodeText() + '晈'.DecodeText() + 30738.DecodeText() + '臝'.DecodeText() + '壁'.DecodeText() + 23826.DecodeText() + '堙'.DecodeText() + 21099 .DecodeText();
            }
        }
        public override bool IsAvailable
        {
            get
            {
                // Fixed to true, so the host always lists this feature as usable.
                return true;
            }
        }
    }
}
