/*
 * Holds the controls of the replay data manager panel: the records grid with its columns, the
 * context menu that OnGridMouseClick shows, and the command objects that the panel's handlers
 * answer. The main part of the class builds on these controls.
 */
using System.Windows.Forms;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal sealed partial class CtlRecordManager
    {
        #region Instance Fields

        /// <summary>
        /// Disposed in Dispose only when disposing is true and it has been created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AlroniaDataGridView dgvRecords;
        private NContextMenu contextMenu;
        private NCommand cmdChangeStorage;
        private NCommand cmdDownload;
        private NCommand cmdKillBarCache;
        private NCommand cmdEditBarCache;
        private NCommand cmdRemove;
        private NCommand cmdNew;
        private NCommand cmdSettings;
        private DataGridViewTextBoxColumn colRecordCash;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colDbName;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewDateTimeColumn colTimeFrom;
        private DataGridViewNumericUpDownColumn colSpeed;
        private DataGridViewPlayPauseColumn colPlay;
        private DataGridViewStopColumn colStop;
        private AlroniaDataGridViewTextBoxColumn colComment;

        #endregion
    }
}
