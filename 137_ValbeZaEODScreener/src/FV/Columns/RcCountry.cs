/*
 * Defines the "Country" column at id 5, a left-aligned text column that keeps the raw string and
 * uses the base defaults of width 100 and fill weight 100.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcCountry : RcOverviewBase
    {
        public override string DisplayName => "Country";

        public override DataGridViewColumn CreateDgvColumn()
        {
            var clm = base.CreateDgvColumn();
            return clm;
        }

        public override int FinVizId => 5;

        protected override bool IsNumericColumn => false;
    }
}
