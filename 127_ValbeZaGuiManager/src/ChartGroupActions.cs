#region Using directives

using System.Drawing.Design;

#endregion


namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Chart Group Actions
    /// </summary>
    internal enum ChartGroupActions
    {
        /// <summary>
        /// Reload selected instrument lists
        /// </summary>
        ReloadSelectedInstrumentLists,

        /// <summary>
        /// Mark item
        /// </summary>
        MarkItem,

        /// <summary>
        /// Reset marked item
        /// </summary>
        ResetMarkedItem,

        /// <summary>
        /// Maximize / minimize
        /// </summary>
        MaximizeMinimize,

        /// <summary>
        /// Reload
        /// </summary>
        Reload,

        /// <summary>
        /// Charts Increase TimeFrames
        /// </summary>
        ChartsIncreaseTimeFrames,

        /// <summary>
        /// Charts Decrease TimeFrames
        /// </summary>
        ChartsDecreaseTimeFrames,
    };
}
