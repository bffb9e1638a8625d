namespace ValbeZa.Helper
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Defines helper methods for working with <see cref="DataGridView"/> displays.
    /// </summary>
    public static class DgvHelper
    {
        /// <summary>
        /// Sets the column back color.
        /// </summary>
        /// 
        /// <param name="column">
        /// The source column.
        /// </param>
        /// <param name="originalColor">
        /// The original color.
        /// </param>
        /// <param name="blendColor">
        /// The blend color.
        /// </param>
        public static void SetColumnBackColor(
            DataGridViewColumn column, 
            Color originalColor, 
            Color blendColor)
        {
            
        }

        /// <summary>
        /// Sets the column back color.
        /// </summary>
        /// 
        /// <param name="columns">
        /// The columns.
        /// </param>
        /// <param name="originalColor">
        /// The original color.
        /// </param>
        /// <param name="blendColor">
        /// The blend color.
        /// </param>
        public static void SetColumnBackColor(
            IEnumerable<DataGridViewColumn> columns,
            Color originalColor,
            Color blendColor)
        {
            
        }

        /// <summary>
        /// The caller passes both the inputs and the computed result, so the blend is calculated
        /// once for all columns.
        /// </summary>
        private static void SetColumnBackColorCore(
            DataGridViewColumn column,
            Color originalColor,
            Color blendColor,
            Color resultColor)
        {
        }

        /// <summary>Bests the fit all columns.</summary>
        ///
        /// <param name="dgvData">The DataGridView whose columns are fitted.</param>
        public static void BestFitAllColumns(DataGridView dgvData)
        {
        }

        /// <summary>
        /// Sets the background color for the matching rows with the target cell ID
        /// </summary>
        ///
        /// <param name="row">
        /// The source row.
        /// </param>
        /// <param name="id">
        /// The identifier.
        /// </param>
        public static void SetRowBackColorById(this DataGridViewRow row, string id)
        {
        }
    }
}
