using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.FinancialCalendars;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using GridLoading;
using LoadRequests;
using Settings;

namespace FinancialCalendarControls
{
    using ICore = ValbeZa.Plugins.ICore;

    /// <summary>
    /// Grid control that loads financial calendar releases on request and offers time-alert
    /// commands in its context menu.
    /// </summary>
    internal sealed class FinancialCalendarControl : DataLoadingControl
    {
        #region Fields

        private readonly ICore core;
        private HttpClientHelper httpClient;
        private Dictionary<string, string> eventLinks;
        private LoadRequest currentRequest;
        private DataTable dataTable;
        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private NContextMenu contextMenu;
        private NCommand disableAlertCommand;
        private NCommand createTimeAlertCommand;

        #endregion

        #region Constructors

        public FinancialCalendarControl(ICore core)
        {
        }

        #endregion

        #region Properties

        protected override AlroniaDataGridView DataGrid
        {
            get { return null; }
        }

        public override bool IsLoading
        {
            get { return true; }
        }

        #endregion

        #region Public Methods

        public override void CancelLoading()
        {
        }

        /// <summary>
        /// Load entry point from the DataLoadingControl base; the request passed in decides the
        /// period that is fetched.
        /// </summary>
        public override void LoadData(LoadRequest request)
        {
        }

        #endregion

        #region Private Methods

        private void LocalizeContextMenu()
        {
        }

        private void InitializeFilters()
        {
        }

        /// <summary>
        /// Builds the address for one load request, with the query text added to it.
        /// </summary>
        private Uri BuildRequestUri(LoadRequest request, string query)
        {
            return null;
        }

        private void OnLoadCompleted(IAsyncResult result)
        {
        }

        private DataTable CreateResultTable()
        {
            return null;
        }

        private void DataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Alerts and release times are measured against the server's world time, not the local
        /// machine clock, so both sides share one time base.
        /// </summary>
        private DateTime GetServerTime()
        {
            return this.ServerWorldTimeNow();
        }

        /// <summary>
        /// Each grid row's Tag must hold a TrueeventEx. A row without one fails here: a null Tag
        /// gives a NullReferenceException and any other type gives an InvalidCastException.
        /// </summary>
        private static DateTime GetReleaseTime(DataGridViewRow row)
        {
            return ((TrueeventEx) row.Tag).ReleasedOn;
        }

        private void DataGridView_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
        }

        private void CreateTimeAlertCommand_Click(object sender, CommandEventArgs e)
        {
        }

        private void DisableAlertCommand_Click(object sender, CommandEventArgs e)
        {
        }

        private Dictionary<String, String> GetEventLinks()
        {
            return null;
        }

        /// <summary>
        /// A null country filter, the default, is passed on as no filter.
        /// </summary>
        private void UpdateData(string countriesFilter = null)
        {
        }

        protected override void RaiseLoadStateChanged()
        {
        }

        /// <summary>
        ///     Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // The null-conditional call covers the case where the designer container was never
            // created.
            this.components?.Dispose();

            // The base is always disposed, whatever value disposing has.
            base.Dispose(disposing);
        }

        private void SetupControls()
        {
        }

        private void InitializeLayout()
        {
        }

        private void InitializeComponent()
        {
        }

        private void AddControl(Control control)
        {
        }

        private void UpdateColumns()
        {
        }
        #endregion
    }
}
