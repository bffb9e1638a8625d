/*
 * Row collection for a DataGridView, handed its owning grid through the base constructor. It
 * overrides the add, copy, insert and range overloads and the collection-changed hook, so row
 * changes route through this class rather than the stock collection. It also carries an
 * InternalUpdate flag, a footer row and a dragging row index, and has internal helpers for
 * counting rows apart from the footer and for refilling groups.
 */
using System.Windows.Forms;
using System.ComponentModel;


namespace ValbeZa.Controls
{
    internal class AlroniaDataGridViewRowCollection : DataGridViewRowCollection
    {
        /// <summary>
        /// The base collection needs the owning grid in order to attach the rows it holds to that
        /// grid.
        /// </summary>
        public AlroniaDataGridViewRowCollection(DataGridView dataGridView)
            : base(dataGridView)
        {
        }

        #region Properties

		public bool InternalUpdate { get; set; }

        /// <summary>
        /// FooterRow and DragingRow are get-only auto-properties, so only a constructor or an
        /// initializer can assign them.
        /// </summary>
        public AlroniaDataGridViewFooterRow FooterRow { get; }

        public int DragingRow { get; }
        #endregion
      
        #region Public Methods

		public override int Add() { return 0; }

        public override int Add(DataGridViewRow dataGridViewRow) { return 0; }

        public override int Add(int count) { return 0; }

        public override int Add(params object[] values) { return 0; }

        public override int AddCopies(int rowIndexSource, int count) { return 0; }

        public override int AddCopy(int rowIndexSource) { return 0; }

        public override void AddRange(params DataGridViewRow[] dataGridViewRows) {}

        public override void Insert(int rowIndex, DataGridViewRow dataGridViewRow) {}

        public override void Insert(int rowIndex, int count) {}

        public override void Insert(int rowIndex, params object[] values) {}

        public override void InsertCopies(int rowIndexSource, int rowIndexDestination, int count) {}

        public override void InsertCopy(int rowIndexSource, int rowIndexDestination) {}

        public override void InsertRange(int rowIndex, params DataGridViewRow[] dataGridViewRows) {}

		#endregion

        #region Private Methods

        private int RowCountWithoutFooterRow(int r)
        {
			return 0;
        }

        private int AddRowCount()
        {
			return 0;
        }

        protected override void OnCollectionChanged(CollectionChangeEventArgs e) {}
        
        internal void RefillGroups() {}

        #endregion
    }
}
