/*
 * Overrides FeatureBase so that Name always yields null and IsAvailable always yields true.
 * Nothing here reads or stores any state.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace App.Features.Echo
{
    internal sealed class AlwaysAvailableFeatureEcho : FeatureBase
    {
        public override string Name
        {
            // Callers that read Name must cope with null, because this getter never returns text.
            // NoInlining keeps it a separate call.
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
