/*
 * Defines the earnings, ownership, transaction, shares-outstanding and short-ratio columns that
 * Columns always includes. Earnings derives from Column and sets its own Name, while the six
 * others derive from DoubleColumnBase and override only DisplayName and DgvColumnFormat, each with
 * an empty format string.
 */
using ValbeZa.Plugins;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Earnings : Column
    {
        #region Properties

        /// <summary>
        /// Must stay equal to the key that Columns.InitDgvColumns looks up to set the In Days
        /// tooltip.
        /// </summary>
        public override string Name => "Earnings";
        public override string DisplayName => "Earnings (Days)";
        protected override string DgvColumnFormat => "";

        #endregion
    }

    internal class InsiderOwnership : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Insider Own";
        protected override string DgvColumnFormat => "";

        #endregion
    }

    internal class InsiderTransactions : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Insider Trans";
        protected override string DgvColumnFormat => "";

        #endregion
    }

    internal class InstitutionalOwnership : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Inst Own";
        protected override string DgvColumnFormat => "";

        #endregion
    }

    internal class InstitutionalTransactions : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Inst Trans";
        protected override string DgvColumnFormat => "";

        #endregion
    }

    internal class Outstanding : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Shs Outstand";
        protected override string DgvColumnFormat => "";

        #endregion
    }

    /// <summary>
    /// DisplayName is only the header text; the Name used for the ShortRatio tooltip lookup is
    /// inherited, not set here.
    /// </summary>
    internal class ShortRatio : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Short Ratio";
        protected override string DgvColumnFormat => "";

        #endregion
    }
}
