/*
 * Defines the "Price" column at id 65, a fixed 60-pixel right-aligned text column that holds a
 * double from ParseDouble.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    class RcPrice : RcOverviewBase
    {
        public override string DisplayName => "Price";

        /// <summary>
        /// This is the same column type CreateDgvColumn falls back to, so the built column matches
        /// what it would be with the property unset.
        /// </summary>
        protected override Type DgvColumnType => typeof(DataGridViewTextBoxColumn);

        public override int FinVizId => 65;

        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 60;

        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data) =>
            ParseDouble(data);
    }
}
