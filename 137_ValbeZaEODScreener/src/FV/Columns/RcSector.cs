/*
 * Defines the "Sector" column at id 3, a left-aligned text column that keeps the raw cell string;
 * CreateDgvColumn returns the base column unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcSector : RcOverviewBase
    {
        public override int FinVizId => 3;

        public override string DisplayName => "Sector";

        public override DataGridViewColumn CreateDgvColumn()
        {
            var clm = base.CreateDgvColumn();
            return clm;
        }

        protected override bool IsNumericColumn => false;
    }
}
