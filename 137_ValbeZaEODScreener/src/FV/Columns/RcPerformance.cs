/*
 * Describes the screener report's performance, volatility and relative-volume columns as
 * ReportColumn subclasses sharing one parser and one layout. RcPerformance turns each cell's raw
 * text into a number through the inherited ParseDouble. It fixes every column at 100 pixels by
 * turning off grid auto-sizing. Each concrete class sets a title and a FinVizId. The six Perf
 * columns, ids 42 to 47, override both the column format and the column type with null. The two
 * volatility columns, RcRecommented and RcRelVolume override only the format and keep the
 * inherited type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal abstract class RcPerformance : ReportColumn
    {
        #region Overrides of ReportColumn

        /// <summary>
        /// The other arguments are ignored; the result comes from the cell text alone, so every
        /// subclass parses identically.
        /// </summary>
        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data)
        {
            return ParseDouble(data);
        }

        /// <summary>
        /// Auto-size None makes the grid keep the width below instead of fitting it to content.
        /// </summary>
        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;
        protected override int DgvColumnWidth => 100;

        #endregion
    }

    internal class RcPerfWeek : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Perf Week";

        /// <summary>
        /// Null replaces the format the base would otherwise supply for this column.
        /// </summary>
        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        /// <summary>
        /// Null also replaces the inherited column type here, as in each Perf class; the
        /// volatility, Recommented and relative-volume classes leave the type as inherited.
        /// </summary>
        protected override Type DgvColumnType
        {
            get { return null; }
        }

        /// <summary>
        /// Perf ids run 42 to 47 in order from week to year-to-date.
        /// </summary>
        public override int FinVizId => 42;

        #endregion
    }

    internal class RcPerfMonth : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Perf Month";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        protected override Type DgvColumnType
        {
            get { return null; }
        }

        public override int FinVizId => 43;

        #endregion
    }

    internal class RcPerfQuarter : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Perf Quarter";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        protected override Type DgvColumnType
        {
            get { return null; }
        }

        public override int FinVizId => 44;

        #endregion
    }

    internal class RcPerfHalfYear : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Perf Half Y";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        protected override Type DgvColumnType
        {
            get { return null; }
        }

        public override int FinVizId => 45;

        #endregion
    }

    internal class RcPerfYear : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Perf Year";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        protected override Type DgvColumnType
        {
            get { return null; }
        }

        public override int FinVizId => 46;

        #endregion
    }

    internal class RcPerfYtd : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Perf YTD";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        protected override Type DgvColumnType
        {
            get { return null; }
        }

        public override int FinVizId => 47;

        #endregion
    }

    /// <summary>
    /// Ids 50 and 51 follow the Perf run; 48 is taken by RcBeta in the technical columns.
    /// </summary>
    internal class RcVolatilityWeek : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Volatility W";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 50;

        #endregion
    }

    internal class RcVolatilityMonth : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Volatility M";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 51;

        #endregion
    }

    internal class RcRecommented : RcPerformance
    {
        #region Overrides of ReportColumn

        /// <summary>
        /// This long title still gets only the fixed 100-pixel width from RcPerformance, because
        /// auto-sizing is off.
        /// </summary>
        public override string DisplayName => "20-Day Simple Moving Average Recommended";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 62;

        #endregion
    }

    internal class RcRelVolume : RcPerformance
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Relative Volume";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        /// <summary>
        /// Id 64 follows 63, which belongs to RcAvgVolume among the ownership columns.
        /// </summary>
        public override int FinVizId => 64;

        #endregion
    }
}
