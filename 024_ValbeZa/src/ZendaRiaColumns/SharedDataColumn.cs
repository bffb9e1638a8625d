/*
 * Grid column that offers, for the row's instrument, the shared data items the sharing manager
 * holds for one provider category. It can show a chosen time-frame-bound item on a matching open
 * chart. OnInit calls UpdateData, and each OnCalculate calls it again while no item is held;
 * UpdateData takes the first entry of GetInstruments, and picking a value in the cell replaces it.
 * When the held item depends on a time frame, SetupChart finds the chart with the same instrument
 * and time frame, subscribes to its history request changes and hands the chart to the item. The
 * context menu switches the category, which clears the held item and loads the first item of the
 * new category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using DataSharing;
using System.Xml.Serialization;

namespace ZendaRiaColumns
{
    #region column

    class SharedDataColumn : MultiValueColumnBase, IColumnContextMenuProvider
    {
        #region datafeed btw. Board

        /// <summary>
        /// Counts UpdateData calls since the last ResetState. A category switch through the menu
        /// therefore leaves it at 1.
        /// </summary>
        private int counter = 0;

        /// <summary>
        /// The item the cell currently shows. It is null until one is found or after ResetState,
        /// and while it is null RefreshValues loads again.
        /// </summary>
        private ISharedInstrDepData sharedData;

        private SignalsViewerControl signalsViewer;

        private SharedDataProviderCategory dataCategory;

        /// <summary>
        /// Kept out of the property grid and out of XML persistence.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        internal SignalsViewerControl DataProvider
        {
            get
            {
                return this.signalsViewer;
            }
            set
            {
                this.signalsViewer = value;
            }
        }

        /// <summary>
        /// Not shown in the property grid or serialized: the category whose shared data the column offers.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        internal SharedDataProviderCategory DataCategory
        {
            get
            {
                return this.dataCategory;
            }
            set
            {
                this.dataCategory = value;
                // Clearing the held item makes the next load take data of the new category instead
                // of keeping an item from the old one.
                ResetState();
            }
        }
        #endregion

        #region apw - LinksManaged

        internal void ResetState()
        {
            sharedData = null;
            counter = 0;
        }
       
        #endregion

        #region const
        #endregion

        #region values
        #endregion

        #region pd.column properties

        public override bool AutoAdjustDropDownWidth => true;

        #endregion

        #region pd.column

        protected override void OnInit()
        {
            UpdateData();
        }

        protected override void OnCalculate()
        {
            RefreshValues();
        }

        #endregion

        #region pd.column - eps

        /// <summary>
        /// Loads the row's shared data until it has some.
        /// </summary>
        private void RefreshValues()
        {
            if (sharedData == null)
                UpdateData();
        }

        protected override bool OnMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }

        #endregion

        #region ICloud

        public override string Infotip
        {
            get;
        }

        protected override object GetCurrentValue()
        {
            return sharedData;
        }

        /// <summary>
        /// The cell's choices are the same filtered list GetInstruments builds, typed as objects.
        /// </summary>
        protected override IEnumerable<object> GetValues()
        {
            return GetInstruments().Cast<object>();
        }

        /// <summary>
        /// The shared data the sharing manager keeps for the row's instrument, of this column's category.
        /// </summary>
        protected IEnumerable<ISharedInstrDepData> GetInstruments()
        {
            var sharing = Core?.ZendaRiaManager?.SharingManager;
            if (sharing == null || Instrument == null)
                return Enumerable.Empty<ISharedInstrDepData>();
            // Task.Run starts the asynchronous call on a thread-pool thread, so its continuations
            // don't need the calling thread, which .Result blocks until the list arrives.
            var items = Task.Run(() => sharing.GetSharedDataAsync(true, Instrument)).Result;
            // A null result counts as no data. ToList runs the filter once, at call time, rather
            // than each time the sequence is enumerated.
            return (items ?? Enumerable.Empty<ISharedData>()).OfType<ISharedInstrDepData>()
                .Where(d => d.Provider != null && d.Provider.Category.Equals(dataCategory) && ValidData(d)).ToList();
        }


        protected override void OnSelectedValueChanged(object value)
        {
            // A value that is not an ISharedInstrDepData, null included, leaves no item held, so
            // the next OnCalculate tries UpdateData again.
            sharedData = value as ISharedInstrDepData;
            if (sharedData is ISharedInstrTfDepData data)
                SetupChart(data);
        }

        #endregion

        #region aei

        private void UpdateData()
        {
            sharedData = GetInstruments().FirstOrDefault();
            counter++;
        }

        
        #endregion

        #region HistoryRequestChanged

        /// <summary>
        /// Shows the data again on a chart that has come back to its instrument and time frame.
        /// </summary>
        private void OnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
            // Acts only when the sender is the chart FindChart now picks, meaning its request
            // matches the item's instrument and time frame again; a chart switched to something
            // else is left alone.
            if (sharedData is ISharedInstrTfDepData data && FindChart(data) == sender)
                SetupChart(data);
        }

        #endregion

        #region helpers


        /// <summary>
        /// The open chart of the data's instrument and time frame; null when there is none.
        /// </summary>
        private IChart FindChart(ISharedInstrTfDepData data)
        {
            // object.Equals copes with nulls: a chart without a HistoryRequest compares as null,
            // which matches only data whose instrument or time frame is also null. With several
            // matching charts, the first in AllCharts wins, and the result is null when there is
            // no chart manager.
            return Core?.ChartManager?.AllCharts.FirstOrDefault(c => Equals(c.HistoryRequest?.Instrument, data.Instrument) &&
                                                                    Equals(c.HistoryRequest?.TimeFrame, data.TimeFrame));
        }

        private void SetupChart(ISharedInstrTfDepData data)
        {
            var chart = FindChart(data);
            if (chart == null)
                return;
            // Removing the handler first keeps one subscription per chart when SetupChart runs
            // again for the same chart, as OnHistoryRequestChanged makes it do; removing a handler
            // that was never added does nothing.
            chart.HistoryRequestChanged -= OnHistoryRequestChanged;
            chart.HistoryRequestChanged += OnHistoryRequestChanged;
            data.ProcessSharedDataAsync(chart);
        }
           
     
        #endregion

        #region ICloneable
        /// <summary>
        /// The copy keeps the same signals viewer and category.
        /// </summary>
        public override object Clone()
        {
            var clone = (SharedDataColumn)base.Clone();
            // The copy gets the same viewer and category, so it offers the same data; its other
            // state is whatever base.Clone leaves.
            clone.signalsViewer = signalsViewer;
            clone.dataCategory = dataCategory;
            return clone;
        }
        #endregion

        #region UI events & li

        /// <summary>
        /// The column's category, with one item a provider category to choose from.
        /// </summary>
        public virtual ToolStripMenuItem CreateMenuItem()
        {
            // The parent item's text is the current category. Each provider adds one sub-item
            // whose Tag holds that provider's category, which OnMenuItemClick reads back; with no
            // sharing manager the parent has no sub-items.
            var item = new ToolStripMenuItem(dataCategory.DisplayName);
            foreach (var provider in Core?.ZendaRiaManager?.SharingManager?.Providers ?? Enumerable.Empty<ISharedDataProvider>())
            {
                var sub = new ToolStripMenuItem(provider.Category.DisplayName) { Tag = provider.Category };
                sub.Click += OnMenuItemClick;
                item.DropDownItems.Add(sub);
            }
            // Checks are set each time the drop-down opens rather than here, so they follow
            // whatever category is current at that moment.
            item.DropDownOpening += OnMenuItemOpening;
            return item;
        }

        public virtual void ReleaseMenuItem(ToolStripMenuItem item)
        {
            // Detaches the same handlers CreateMenuItem attached before disposing the item, so it
            // expects items built by CreateMenuItem.
            item.DropDownOpening -= OnMenuItemOpening;
            foreach (ToolStripItem sub in item.DropDownItems)
                sub.Click -= OnMenuItemClick;
            item.Dispose();
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            // The setter resets the held item and counter, then UpdateData loads the first item of
            // the new category; a counter of 5 becomes 0, then 1.
            DataCategory = (SharedDataProviderCategory)((ToolStripItem)sender).Tag;
            UpdateData();
        }

        private void OnMenuItemOpening(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem sub in ((ToolStripMenuItem)sender).DropDownItems)
                sub.Checked = dataCategory.Equals(sub.Tag);
        }

        #endregion

        #region helper

        /// <summary>
        /// The shared data as its text; null as an empty string.
        /// </summary>
        public override string FormatValue(object value)
        {
            return value != null ? value.ToString() : string.Empty;
        }

        public virtual bool ValidData(ISharedInstrDepData data)
        {
            // Accepts every item. Being virtual, a derived column can override it to narrow what
            // GetInstruments keeps.
            return true;
        }

        #endregion
    }

    #endregion
}
