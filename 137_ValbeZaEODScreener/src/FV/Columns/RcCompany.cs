/*
 * Defines the left-aligned "Company" text column at id 2, which keeps the raw cell string because
 * ParseData is not overridden.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcCompany : RcOverviewBase
    {
        public override string DisplayName => "Company";

        public override int FinVizId => 2;

        protected override bool IsNumericColumn => false;
        /// <summary>
        /// With zero, CreateDgvColumn skips setting FillWeight and leaves the grid's default
        /// weight.
        /// </summary>
        protected override int DgvColumnFillWidth => 0;

        public override DataGridViewColumn CreateDgvColumn()
        {
            var clm = base.CreateDgvColumn();
            return clm;
        }
    }
}
