/*
 * Frees the designer's component container only on explicit disposal, then defers to the base
 * class; also exposes a static filter factory that supplies no filter.
 */
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace BrivaLioConnectUi
{
    partial class BrivaLioConnectParamsControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]public static IInstrumentsFilter DefaultFilterFactory()
        {
            return null;
        }
    }
}
