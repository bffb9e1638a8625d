using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    /// <summary>
    /// Symbol column, shown as a 60-pixel link. Clicking a cell hands its text to the core's symbol
    /// handler.
    /// </summary>
    internal class Symbol : Column
    {
        #region Properties
        public override string DisplayName
        {
            get
            {
                return "Symbol";
            }
        }

        protected override int DgvColumnWidth => 60;
        protected override bool IsNumericColumn => false;

        /// <summary>
        /// A null type is harmless here because CreateDgvColumn is overridden and does not use it.
        /// </summary>
        protected override System.Type DgvColumnType
        {
            get
            {
                return null;
            }
        }
        #endregion Properties

        public override DataGridViewColumn CreateDgvColumn()
        {
            return (DataGridViewColumn)new AlroniaDataGridViewLinkParameterColumn(60);
        }

#if UNRESOLVED_API
        public override void OnCellContentClick(
          DataGridViewCell cell) => this.GetCore(cell).OnSymbolClick(Convert.ToString(cell.Value));
#endif

        public Symbol()
        {
        }
    }
}
