/*
 * Extends the single-instrument multiple chart group with an event for a chart's changed history
 * request, a watch component, a strategy activation mode kept per strategy name, and menu and
 * toolbar items that callers create and later hand back.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IListChartGroup : IMultipleChartGroup
    {
        event EventHandler<EventArgs<IChart, DatafeedHistoryRequest>> ChartRequestChanged;

        IWatchComponent Watch { get; }

        /// <summary>
        /// Modes are read and written by strategy name, so both calls must use the same name
        /// string.
        /// </summary>
        ValmeTorActivationMode GetStrategyActivationMode(string strategyName);
        void SetStrategyActivationMode(string strategyName, ValmeTorActivationMode mode);
        ToolStripMenuItem CreateSaveImageMenuItem();
        void ReleaseSaveImageMenuItem(ToolStripMenuItem menuItem);
        /// <summary>
        /// Toolbar items are typed as object, so they go back through the object overload
        /// ReleaseSaveImageMenuItem(object), not the ToolStripMenuItem one.
        /// </summary>
        object CreateSaveImageToolbarItem();
        void ReleaseSaveImageMenuItem(object toolbarItem);

        ToolStripMenuItem CreateMarkItemMenuItem();
        void ReleaseMarkItemMenuItem(ToolStripMenuItem menuItem);
        ToolStripMenuItem CreateResetMarkedItemMenuItem();
        void ReleaseResetMarkedItemMenuItem(ToolStripMenuItem menuItem);

        object CreateMarkItemToolbarItem();
        void ReleaseMarkItemMenuItem(object toolbarItem);

        object CreateResetMarkedItemToolbarItem();
        void ReleaseResetMarkedItemMenuItem(object toolbarItem);
        /// <summary>
        /// The item from this call is released through ReleaseMaximizeListMenuItem(object).
        /// </summary>
        object CreateMaximizeListToolbarItem();
        void ReleaseMaximizeListMenuItem(object toolbarItem);
        bool IsTabNameOriginal();
    }
}
