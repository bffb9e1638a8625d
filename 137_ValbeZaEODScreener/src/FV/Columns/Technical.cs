/*
 * Defines the technical-indicator report columns, each a concrete RcTechnical subclass that
 * ReportColumns finds by reflection, so no list needs updating. Every column gives a display name,
 * the "N2" format (two decimals) and a FinVizId. Seven declare double as the column type; RcAtr
 * and RcRsi14 keep the base type. Only RcAtr and RcFromOpen set a width.
 */
using System;

namespace ValbeZa.EODScreener.FV.Columns
{
    /// <summary>
    /// Keeps the base DgvColumnType and narrows the width to 50.
    /// </summary>
    class RcAtr : RcTechnical
    {
        /// <summary>
        /// DisplayName is the key SetColumnOrder looks up, so renaming it changes which saved order
        /// entry this column matches.
        /// </summary>
        public override string DisplayName { get => "ATR 14"; }

        protected override string DgvColumnFormat => "N2";
        public override int FinVizId => 49;
        protected override int DgvColumnWidth => 50;
    }

    class RcSma20 : RcTechnical
    {
        public override string DisplayName { get => "SMA20"; }

        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 52;
    }

    class RcSma50 : RcTechnical
    {
        public override string DisplayName { get => "SMA50"; }
        
        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 53;
    }

    class RcSma200 : RcTechnical
    {
        public override string DisplayName { get => "SMA200"; }

        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 54;
    }

    class Rc52WHigh : RcTechnical
    {
        public override string DisplayName { get => "52W High"; }

        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 57;
    }

    class Rc52WLow : RcTechnical
    {
        public override string DisplayName { get => "52W Low"; }

        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 58;
    }

    /// <summary>
    /// Like RcAtr, this keeps the base column type instead of double.
    /// </summary>
    class RcRsi14 : RcTechnical
    {
        public override string DisplayName { get => "RSI (14)"; }

        protected override string DgvColumnFormat => "N2";
        public override int FinVizId => 59;
    }

    class RcFromOpen : RcTechnical
    {
        public override string DisplayName { get => "Change from Open"; }

        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 60;

        /// <summary>
        /// Width 100, twice RcAtr's 50.
        /// </summary>
        protected override int DgvColumnWidth => 100;
    }

    class RcGap : RcTechnical
    {
        public override string DisplayName { get => "Gap"; }

        protected override string DgvColumnFormat => "N2";

        protected override Type DgvColumnType => typeof(double);

        public override int FinVizId => 61;
    }
}
