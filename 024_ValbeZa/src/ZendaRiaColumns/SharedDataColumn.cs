using System;
using System.Collections.Generic;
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

    /// <summary>
    /// Board column that offers shared instrument data as its selectable values and also supplies
    /// its own context menu item.
    /// </summary>
    class SharedDataColumn : MultiValueColumnBase, IColumnContextMenuProvider
    {
        #region datafeed btw. Board

        private int counter = 0;

        private ISharedInstrDepData sharedData;

        private SignalsViewerControl signalsViewer;

        private SharedDataProviderCategory dataCategory;

        /// <summary>
        /// Kept out of the property grid and out of XML persistence. Reads always yield null, and
        /// assigned values are not stored.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        internal SignalsViewerControl DataProvider
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Not shown in the property grid or serialized. Reads return the dataCategory field, which
        /// this setter never changes.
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
            }
        }
        #endregion

        #region apw - LinksManaged

        internal void ResetState()
        {

        }
       
        #endregion

        #region const
        #endregion

        #region values
        #endregion

        #region pd.column properties

        /// <summary>
        /// Lets the drop-down widen to fit its longest entry instead of keeping the column width.
        /// </summary>
        public override bool AutoAdjustDropDownWidth => true;

        #endregion

        #region pd.column

        protected override void OnInit()
        {

        }

        protected override void OnCalculate()
        {

        }

        #endregion

        #region pd.column - eps

        private void RefreshValues()
        {

        }

        /// <summary>
        /// Returning true reports the double click as handled for every cell.
        /// </summary>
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
            return null;
        }

        /// <summary>
        /// Callers receive null here, not an empty sequence, so they must check for null before
        /// enumerating.
        /// </summary>
        protected override IEnumerable<object> GetValues()
        {
            return null;
        }

        /// <summary>
        /// Yields null as well, so enumerating the result without a null check throws.
        /// </summary>
        protected IEnumerable<ISharedInstrDepData> GetInstruments()
        {
            return null;
        }


        protected override void OnSelectedValueChanged(object value)
        {

        }

        #endregion

        #region aei

        private void UpdateData()
        {

        }

        
        #endregion

        #region HistoryRequestChanged

        private void OnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
          
        }

        #endregion

        #region helpers


        /// <summary>
        /// Returns null, which callers must read as "no matching chart".
        /// </summary>
        private IChart FindChart(ISharedInstrTfDepData data)
        {
            return null;

        }         

        private void SetupChart(ISharedInstrTfDepData data)
        {
            
        }
           
     
        #endregion

        #region ICloneable
        /// <summary>
        /// The copy is null, so code that clones the column must handle a null result.
        /// </summary>
        public override object Clone()
        {
            return null;
        }
        #endregion

        #region UI events & li

        public virtual ToolStripMenuItem CreateMenuItem()
        {
            return null;
        }

        public virtual void ReleaseMenuItem(ToolStripMenuItem item)
        {

        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {

        }

        private void OnMenuItemOpening(object sender, EventArgs e)
        {
        }

        #endregion

        #region helper

        /// <summary>
        /// Gives null for every input, including null values.
        /// </summary>
        public override string FormatValue(object value)
        {
            return null;
        }

        /// <summary>
        /// Accepts every item, so no shared data is filtered out by this check.
        /// </summary>
        public virtual bool ValidData(ISharedInstrDepData data)
        {
            return true;
        }

        #endregion
    }

    #endregion
}
