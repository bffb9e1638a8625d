/*
 * Offers a pair of static calls on a Nevron group box, named for setting and resetting a modified
 * state; both are marked NoInlining so each call stays a real method call.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.ChartManager.Options.Controls.Chain
{
    public static class ModifiedControlsHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetModifiedState(Nevron.UI.WinForm.Controls.NGroupBox grb)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetModifiedState(Nevron.UI.WinForm.Controls.NGroupBox grb)
        {
        }
    }
}
