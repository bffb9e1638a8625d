namespace ValbeZa.Helper
{
    using System.Drawing;
    using System.Windows.Forms;
    using Nevron.UI.WinForm.Controls;

    /// <summary>
    /// Defines a helper for displays scale functions.
    /// </summary>
    public static class ScaleHelper
    {
        /// <summary>
        /// Performs the default scale.
        /// </summary>
        /// 
        /// <param name="control">
        /// The control.
        /// </param>
        public static void PerformDefaultScale(Control control)
        {
        }

        /// <summary>
        /// Scales the control using the specified <see cref="Control"/> value.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="targetScaleDimensions">
        /// The target scale dimensions.
        /// </param>
        public static void ScaleControl(NCommandParent control, SizeF targetScaleDimensions)
        {
        }

        /// <summary>
        /// Scales the control using the specified <see cref="DataGridView"/> value.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="factor">
        /// The target scale factor value.
        /// </param>
        public static void ScaleControl(DataGridView control, SizeF factor)
        {
        }

        /// <summary>
        /// Scales the control.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="factor">
        /// The factor.
        /// </param>
        public static void ScaleControl(SplitContainer control, SizeF factor)
        {
        }

        /// <summary>
        /// Scales the control.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="factor">
        /// The factor.
        /// </param>
        public static void ScaleControl(NButton control, SizeF factor)
        {
        }

        /// <summary>
        /// Scales the control using the specified <see cref="Control"/> value.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        /// <param name="sourceScaleDimensions">
        /// The target scale dimensions.
        /// </param>
        public static void ScaleControl(Control control, SizeF sourceScaleDimensions)
        {
        }

        /// <summary>
        /// Gets the scale dimensions using the specified <see cref="Control"/> value.
        /// </summary>
        ///
        /// <param name="control">
        /// The control.
        /// </param>
        ///
        /// <returns>
        /// Returns the <see cref="SizeF"/> instance.
        /// </returns>
        public static SizeF GetScaleDimensions(Control control)
        {
            // This returns an empty SizeF, with zero width and height, so dividing by it gives
            // infinity or NaN.
            return default(SizeF);
        }

        /// <summary>Gets a scale factor.</summary>
        ///
        /// <param name="targetScaleDimensions">The target scale dimensions.</param>
        /// <param name="sourceScaleDimensions">The source scale dimensions.</param>
        ///
        /// <returns>The resolved scale factor <see cref="SizeF"/> instance.</returns>
        public static SizeF GetScaleFactor(SizeF targetScaleDimensions, SizeF? sourceScaleDimensions = null)
        {
            // The result is always zero by zero, whatever the dimensions, including when no source
            // dimensions are given.
            return default(SizeF);
        }

        /// <summary>
        /// Determines whether there is any scaled screens.
        /// </summary>
        ///
        /// <returns>
        /// Returns <b>TRUE</b> when any screen is scaled; <b>FALSE</b> otherwise.
        /// </returns>
        public static bool IfAnyScreenScaled()
        {
            // This reports a scaled screen whether or not one exists, so any scaling path that
            // depends on it always runs.
            return true;
        }
    }
}
