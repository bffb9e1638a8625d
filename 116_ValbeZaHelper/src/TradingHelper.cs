namespace ValbeZa.Helper
{
    using System;
    using System.Windows.Forms;
    using ValbeZa.Plugins;

    /// <summary>
    /// Defines a helper class for working with trading functions.
    /// </summary>
    public static class TradingHelper
    {
        /// <summary>
        /// Determines if trading functions are available.
        /// </summary>
        ///
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="instrument">
        /// The instrument.
        /// </param>
        /// <param name="manager">
        /// The manager.
        /// </param>
        ///
        /// <returns>
        /// Returns <b>TRUE</b> when available; <b>FALSE</b> otherwise.
        /// </returns>
        public static bool IsTradingAvailable(ICore core, IInstrument instrument, ITradingManager manager = null)
        {

            manager = manager ?? core?.TradingManager;
            return manager != null && manager.CanTrade(instrument);
        }

        /// <summary>
        /// Logs an exception instance and shows an exception dialog for the target. 
        /// </summary>
        ///
        /// <param name="ex">
        /// The <see cref="Exception"/> instance.
        /// </param>
        /// <param name="core">
        /// The core.
        /// </param>
        /// <param name="control">
        /// The control.
        /// </param>
        public static void LogErrorAndShowExceptionDialog(this Exception ex, ICore core, Control control)
        {
            // The error is logged before the dialog is shown, so the failure is recorded even if
            // showing the dialog throws.
            LogError(ex, core);
            // The dialog is sent through the core UI marshalling, so this method can be called
            // from a worker thread.
            ControlsHelper.InvokeOnUiIfRequired(core, () => GUIHelper.ShowExceptionDialog(control, ex));
        }

        /// <summary>
        /// Performs an Log as an error.
        /// </summary>
        ///
        /// <param name="exception">
        /// The exception.
        /// </param>
        /// <param name="core">
        /// The core.
        /// </param>
        public static void LogError(Exception exception, ICore core = null)
        {
            (core ?? CoreInstanse.Current)?.Log?.InfoException(nameof(TradingHelper), exception);
        }
    }
}
