using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using GridLoading;
using LoadRequests;
using Settings;

namespace EconomicCalendarControls
{
    using ICore = ValbeZa.Plugins.ICore;

    /// <summary>
    /// Grid control for economic calendar releases. It has the same members as the financial
    /// calendar control: on-request loading, a context menu with create and disable time-alert
    /// commands, and country filtering.
    /// </summary>
    internal sealed class EconomicCalendarControl : DataLoadingControl
    {
        #region Fields

        private readonly ICore core;
        private DataTable dataTable;
        private LoadRequest currentRequest;
        private HttpClientHelper httpClient;
        private Dictionary<string, string> eventLinks;
        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private NContextMenu contextMenu;
        private NCommand disableAlertCommand;
        private NCommand createTimeAlertCommand;

        #endregion

        #region Constructors

        public EconomicCalendarControl(ICore core)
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
        /// Overrides the base loading entry point; the LoadRequest argument selects the period to
        /// fetch.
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
        /// Combines the load request and the query text into the address that is fetched.
        /// </summary>
        private Uri BuildRequestUri(LoadRequest request, string query)
        {
            return null;
        }

        /// <summary>
        /// Callback for the asynchronous load. It receives the IAsyncResult of the request that has
        /// finished.
        /// </summary>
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

        private void DataGridView_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Runs before the context menu is shown. The CancelEventArgs lets the menu be suppressed.
        /// </summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
        }

        private void CreateTimeAlertCommand_Click(object sender, CommandEventArgs e)
        {
        }

        private void DisableAlertCommand_Click(object sender, CommandEventArgs e)
        {
        }

        private Dictionary<string, string> GetEventLinks()
        {
            return null;
        }

        /// <summary>
        /// The default null country filter means no country restriction.
        /// </summary>
        private void UpdateData(string countriesFilter = null)
        {
        }

        protected override void RaiseLoadStateChanged()
        {
        }

        /// <summary>
        /// Release point for the designer components and the grid. It overrides the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }

        private void SetupControls()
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
