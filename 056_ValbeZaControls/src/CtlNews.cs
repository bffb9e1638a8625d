/*
 * Shows the news for an instrument as a virtual-mode grid, with the body of the selected item in a
 * text box below it. QueryNews fetches descriptions from the news manager, stores them newest
 * first in _messages and sets the grid's row count. The grid then pulls each cell from _messages
 * by row index through MainViewCellValueNeeded, and header sorts reorder that same list in place.
 * Selecting a row fetches that item's body asynchronously into contentMessage. Two global events
 * set flags that make the selection handler do nothing while persisted items are being restored or
 * the process is closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Cursors = System.Windows.Forms.Cursors;

// ReSharper disable once CheckNamespace
namespace ValbeZa.Controls
{
    public partial class CtlNews : AlroniaBaseUserControl
    {
        #region Variables
        private readonly INewsManager _newsManager;

        /// <summary>
        /// Backing store for the virtual grid: grid row i shows _messages[i]. Any change to its
        /// count or order must be followed by setting mainView.RowCount or refreshing the grid, or
        /// cells show stale or empty values.
        /// </summary>
        private readonly List<NewsItem> _messages = new List<NewsItem>();
        private readonly DataGridViewColumn _dateColumn;
        private readonly DataGridViewColumn _categoryColumn;
        private readonly DataGridViewColumn _typeColumn;
        private readonly DataGridViewColumn _sourceColumn;
        private readonly DataGridViewColumn _headlineColumn;

        private System.ComponentModel.IContainer components;
        private AlroniaShowHideSplitContainer splitContainer;
        private AlroniaDataGridView mainView;
        private AlroniaRichTextBox contentMessage;

        #endregion

        #region Constructor
        public CtlNews(ICore core)
        {
            InitializeComponent();

            _newsManager = core.NewsManager;

            // Columns are taken by position in the order InitializeComponent adds them (Date,
            // Type, Source, Category, Headline), so changing that Add sequence changes which
            // column each field points at.
            _dateColumn = mainView.Columns[0];
            _typeColumn = mainView.Columns[1];
            _sourceColumn = mainView.Columns[2];
            _categoryColumn = mainView.Columns[3];
            _headlineColumn = mainView.Columns[4];
            contentMessage.TextChanged += txt_TextChanged;

            #region Events

            mainView.SortRequested += mainView_SortRequested;

            // In virtual mode the grid starts with no rows; QueryNews sets the real count once
            // data arrives.
            mainView.RowCount = 0;

            mainView.CellValueNeeded += MainViewCellValueNeeded;
            mainView.CellMouseDown += MainViewCellMouseDown;
            // These handlers set the flags that SelectionDisplayUpdate checks before loading a
            // body.
            __Resources.__Events_Global.PersistItemsOnExit.ValbeZaProcessClosing += PersistItemsOnExit_ValbeZaProcessClosing;
            __Resources.__Events_Global.PersistItemsOnExit.RestoreItemsOnStartup += PersistItemsOnExit_RestoreItemsOnStartup;
            #endregion

        }

        /// <summary>
        /// Sorts _messages in place, choosing the key by the clicked column index: 0 time, 1
        /// source, 2 category, 3 headline, 4 read flag. Descending swaps the compare arguments.
        /// SortOrder.None matches neither branch and leaves the list as it is. The grid is not
        /// refreshed here.
        /// </summary>
        private void mainView_SortRequested(object sender, SortRequestedEventArgs e)
        {

            switch (e.Column.Index)
            {
                case 0:
                    if (e.SortOrder == SortOrder.Ascending)
                        _messages.Sort((x, y) => DateTime.Compare(x.newsDesc.Time, y.newsDesc.Time));
                    if (e.SortOrder == SortOrder.Descending)
                        _messages.Sort((x, y) => DateTime.Compare(y.newsDesc.Time, x.newsDesc.Time));
                    break;
                case 1:
                    if (e.SortOrder == SortOrder.Ascending)
                        _messages.Sort((x, y) => String.Compare(x.newsDesc.Source.ToString(), y.newsDesc.Source.ToString(), StringComparison.Ordinal));
                    if (e.SortOrder == SortOrder.Descending)
                        _messages.Sort((x, y) => String.Compare(y.newsDesc.Source.ToString(), x.newsDesc.Source.ToString(), StringComparison.Ordinal));
                    break;
                case 2:
                    if (e.SortOrder == SortOrder.Ascending)
                        _messages.Sort((x, y) => String.Compare(x.newsDesc.Category.ToString(), y.newsDesc.Category.ToString(), StringComparison.Ordinal));
                    if (e.SortOrder == SortOrder.Descending)
                        _messages.Sort((x, y) => String.Compare(y.newsDesc.Category.ToString(), x.newsDesc.Category.ToString(), StringComparison.Ordinal));
                    break;
                case 3:
                    if (e.SortOrder == SortOrder.Ascending)
                        _messages.Sort((x, y) => String.Compare(x.newsDesc.Headline, y.newsDesc.Headline, StringComparison.Ordinal));
                    if (e.SortOrder == SortOrder.Descending)
                        _messages.Sort((x, y) => String.Compare(y.newsDesc.Headline, x.newsDesc.Headline, StringComparison.Ordinal));
                    break;
                case 4:
                    if (e.SortOrder == SortOrder.Ascending)
                        _messages.Sort((x, y) => string.Compare(x.showRead.ToString(), y.showRead.ToString(), StringComparison.Ordinal));
                    if (e.SortOrder == SortOrder.Descending)
                        _messages.Sort((x, y) => string.Compare(y.showRead.ToString(), x.showRead.ToString(), StringComparison.Ordinal));
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// BeginInvoke queues the scroll on the UI message loop so it runs after the current text
        /// change has finished. If the control has no window handle yet, BeginInvoke throws, and
        /// the exception is only printed to debug output.
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                BeginInvoke((Action)(() => contentMessage.ScrollToCaret()));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
            }
        }

        /// <summary>
        /// Called by the grid for each visible cell. It maps the column index to a field name and
        /// reads the matching field of _messages[row]. Rows outside the list get an empty string
        /// instead of throwing.
        /// </summary>
        private void MainViewCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (_messages.Count <= e.RowIndex || e.RowIndex <= -1)
                {
                    // This shouldn't happen, but it's better to have anything in a cell,
                    // than nothing at all.
                    e.Value = "";
                    return;
                }

                // The grid column index is mapped to a field name here, by the layout the
                // constructor binds: column 2 shows Source, column 3 Category and column 4 the
                // headline. The type column (1) has no field in the description and stays empty.
                var colIndex = "";
                if (e.ColumnIndex == 0)
                {
                    colIndex = "Time";
                }
                else if (e.ColumnIndex == 3)
                {
                    colIndex = "Category";
                }
                else if (e.ColumnIndex == 2)
                {
                    colIndex = "Source";
                }
                else if (e.ColumnIndex == 4)
                {
                    colIndex = "Title";
                }
                var nb = _messages[e.RowIndex];
                switch (colIndex)
                {
                    case "Time":
                        // Invoke runs the delegate synchronously, so e.Value is set before this
                        // handler returns and the grid reads it.
                        Invoke(new Action(() =>
                        {
                            // DateTime.ToString uses the current culture's default date and time
                            // format.
                            e.Value = nb.newsDesc.Time.ToString();
                        }));

                        break;
                    case "Category":
                        Invoke(new Action(() =>
                        {
                            e.Value = nb.newsDesc.Category.ToString();
                        }));

                        break;
                    case "Source":
                        Invoke(new Action(() =>
                        {
                            e.Value = nb.newsDesc.Source.ToString();
                        }));

                        break;
                    case "Title":
                        Invoke(new Action(() =>
                        {
                            // A null or empty headline is shown as the text Message returns for
                            // "LIT_EMPTY".
                            e.Value = (string.IsNullOrEmpty(nb.newsDesc.Headline)) ? Message("LIT_EMPTY") : nb.newsDesc.Headline;
                        }));

                        break;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
            }
        }

        /// <summary>
        /// A mouse-down anywhere in column 4 flips that row's showRead flag, which is the key
        /// column 4 sorts on. Header clicks arrive with RowIndex -1 and are rejected by the range
        /// check.
        /// </summary>
        private void MainViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                try
                {
                    if (_messages.Count <= e.RowIndex || e.RowIndex <= -1)
                    {
                        // This shouldn't happen, but it's better to have anything in a cell,
                        // than nothing at all.
                        return;
                    }
                    var nb = _messages[e.RowIndex];
                    // NewsItem is a class, so this changes the item stored in _messages itself.
                    nb.showRead = !nb.showRead;
                    mainView.Refresh();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.Print(ex.Message);
                }
            }
        }

        private void PersistItemsOnExit_ValbeZaProcessClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Nothing in this class resets the flag, so after closing starts, every later
            // selection change is ignored. The cancel argument is left untouched.
            m_bValbeZaIsClosing = true;
        }

        /// <summary>
        /// The restoring flag is set to false again even when Restore throws, because the catch
        /// only logs and then falls through to the reset.
        /// </summary>
        private void PersistItemsOnExit_RestoreItemsOnStartup(object sender, EventArgs e)
        {
            m_bPersistItemsIsRestoring = true;
            try
            {
                m_FormPersist.Restore();
            }
            catch (Exception ex)
            {
                Log("CtlNews.PersistItemsOnExit_RestoreItemsOnStartup: " + ex, LogLevel.Error, Cursors.Arrow);
            }
            m_bPersistItemsIsRestoring = false;
        }
        #endregion

        #region Data

        /// <summary>
        /// ConfigureAwait(true) resumes on the captured context, so when called from the UI thread
        /// the code after the await runs there. An empty result clears the body text and the list
        /// but leaves RowCount as it was. Otherwise the results are added after whatever _messages
        /// already holds.
        /// </summary>
        private async Task QueryNews()
        {
            var newsDescriptions = await _newsManager.GetNewsForInstrumentAsync(Instrument.Id).ConfigureAwait(true);
            var nl = newsDescriptions.ToList();
            // If there are no news descriptions, clear and return.
            if (nl.Count == 0)
            {
                contentMessage.Clear();
                _messages.Clear();
                return;
            }

            // Orders newest first: descriptions timed 09:00, 11:00 and 10:00 are added as 11:00,
            // 10:00, 09:00.
            _messages.AddRange(nl.OrderByDescending(n => n.Time).Select(n => new NewsItem { newsDesc = n }).ToList());
            Invoke(new Action(() =>
            {
                mainView.RowCount = _messages.Count;
                mainView.Refresh();
            }));

        }

        /// <summary>
        /// Update the news content field with the selected content.
        /// </summary>
        private async Task SelectionDisplayUpdate()
        {
            // Skips loading while persisted items are restored or the process is closing.
            if (m_bPersistItemsIsRestoring || m_bValbeZaIsClosing) return;
            if (mainView.SelectedRows.Count == 0) return;

            // ElementAtOrDefault returns null when the grid has more rows than _messages holds,
            // which ends the method without an exception.
            var row = _messages.ElementAtOrDefault(mainView.SelectedRows[0].Index);
            if (row == null)
            {
                return;
            }

            Invoke(new Action(() =>
            {
                contentMessage.Clear();
            }));

            // The body is cleared first and then written after the await, so the old text
            // disappears while the fetch is pending. A null result writes txt?.Body, which is
            // null.
            var txt = await _newsManager.GetNewsBodyAsync(row.newsDesc).ConfigureAwait(true);
            contentMessage.WriteLine(txt?.Body);
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitContainer = new AlroniaShowHideSplitContainer();
            mainView = new AlroniaDataGridView();
            contentMessage = new AlroniaRichTextBox();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)mainView).BeginInit();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer.Location = new System.Drawing.Point(0, 0);
            splitContainer.Margin = new System.Windows.Forms.Padding(4);
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(mainView);
            splitContainer.Panel1MinSize = 0;
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.Controls.Add(contentMessage);
            splitContainer.Size = new System.Drawing.Size(987, 530);
            splitContainer.SplitterDistance = 338;
            splitContainer.SplitterIncrement = 2;
            splitContainer.SplitterWidth = 4;
            splitContainer.TabIndex = 1;
            // 
            // mainView
            // 
            mainView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            mainView.BackgroundColor = System.Drawing.Color.White;
            mainView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            mainView.Dock = System.Windows.Forms.DockStyle.Fill;
            mainView.FullRowSelect = true;
            mainView.Location = new System.Drawing.Point(0, 0);
            mainView.MultiSelect = true;
            mainView.Name = "mainView";
            mainView.ReadOnly = true;
            mainView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            mainView.Size = new System.Drawing.Size(987, 338);
            mainView.TabIndex = 0;
            mainView.AllowUserToAddRows = false;
            mainView.VirtualMode = true;
            mainView.Columns.Add("Date", "Date");
            mainView.Columns.Add("Type", "Type");
            mainView.Columns.Add("Source", "Source");
            mainView.Columns.Add("Category", "Category");
            mainView.Columns.Add("Headline", "Headline");
            mainView.SelectionChanged += async (sender, e) => await SelectionDisplayUpdate();
            // 
            // contentMessage
            // 
            contentMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            contentMessage.EnableAutoDragDrop = true;
            contentMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            contentMessage.Location = new System.Drawing.Point(0, 0);
            contentMessage.Name = "contentMessage";
            contentMessage.SelectionColor = System.Drawing.Color.Black;
            contentMessage.Size = new System.Drawing.Size(987, 188);
            contentMessage.TabIndex = 2;
            contentMessage.Text = "";
            // 
            // CtlNews
            // 
            Controls.Add(splitContainer);
            Name = "CtlNews";
            Size = new System.Drawing.Size(987, 530);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)mainView).EndInit();
            ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// One grid row: the news description it shows, a content slot and the read flag that
        /// clicks on column 4 toggle.
        /// </summary>
        private class NewsItem
        {
            private NewsDescription _desc;

            private NewsContent _content;

            private bool _sRead;

            public NewsDescription newsDesc
            {
                get
                {
                    return _desc;
                }
                set
                {
                    _desc = value;
                }
            }

            public NewsContent content
            {
                get
                {
                    return _content;
                }
                set
                {
                    _content = value;
                }
            }

            public bool showRead
            {
                get
                {
                    return _sRead;
                }
                set
                {
                    _sRead = value;
                }
            }

        }
    }
}
