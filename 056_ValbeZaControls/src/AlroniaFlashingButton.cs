/*
 * An AlroniaButton with a FlashAsync entry point that takes a flash palette, a repeat count
 * defaulting to 4 and an optional delay, beside fields for a 400 ms span, a cancellation source
 * and a saved palette.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Helper;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    #region AlroniaFlashingButton

    public class AlroniaFlashingButton : AlroniaButton
    {
        #region fields

        private static readonly TimeSpan FlashingDelayInMs = TimeSpan.FromMilliseconds(400);
        private CancellationTokenSource _flashAsyncTokenSource;
        private NPalette _oldPallete;

        #endregion

        #region methods

        public async Task FlashAsync(NPalette flashPallete, Int32 times = 4, TimeSpan? flashDelay = null)
        {
        }

        public override void ApplyPalette(NPalette palette)
        {
        }

        #endregion
    }

    #endregion
}
