#region Imports


using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Base;

using Nevron.Chart;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

#endregion

namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
