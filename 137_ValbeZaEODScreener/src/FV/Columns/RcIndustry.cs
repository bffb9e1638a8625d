/*
 * Defines the left-aligned "Industry" column at id 4, which holds the raw cell string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcIndustry : RcOverviewBase
    {
        public override string DisplayName => "Industry";

        public override DataGridViewColumn CreateDgvColumn()
        {
            var clm = base.CreateDgvColumn();
            return clm;
        }

        public override int FinVizId => 4;

        protected override bool IsNumericColumn => false;
        /// <summary>
        /// With zero, CreateDgvColumn leaves the grid's default FillWeight in place of the base
        /// value of 100.
        /// </summary>
        protected override int DgvColumnFillWidth => 0;
    }
}
