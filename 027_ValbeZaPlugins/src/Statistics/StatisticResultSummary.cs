/*
 * Holds a snapshot of trading statistics as plain settable properties and has no logic of its own
 * beyond one read-only alias. The first region keeps a list of IStatisticResult, four
 * ITradingTradesGroup values and a set of double figures as auto-properties, and Lon forwards to
 * EKIVCKdXMP. The second region stores each metric three times, under the suffixes AllTrades,
 * LongTrades and ShortTrades, each through a private field and a property whose getter and setter
 * read and write that field without any check. No constructor is declared, so every value starts
 * at its type's default and changes only through its setter. Nothing ties the three variants of a
 * metric together or keeps counts, sums and averages consistent with one another.
 */
using System;

namespace ValbeZa.Plugins.Statistics
{
    /// <summary>
    /// The class is public and not sealed, with only the implicit parameterless constructor. Every
    /// member except Lon has a public setter, so any code holding a reference can overwrite any
    /// statistic at any time; instances are mutable and carry no validation state.
    /// </summary>
    public class StatisticResultSummary
    {
        #region Groups
        /// <summary>
        /// The results the summary was made from, and their trades in groups: long, short, all and combos.
        /// </summary>
        public System.Collections.Generic.IList<IStatisticResult> WFrXDhcVUW { get; set; }
        /// <summary>
        /// These four groups are independent auto-properties of an interface type, so each is null
        /// until assigned, and two of them may hold the same instance. EKIVCKdXMP is also read
        /// through Lon, which has no setter and reads this property on every access, so assigning a
        /// new group here immediately changes what Lon returns.
        /// </summary>
        public ITradingTradesGroup EKIVCKdXMP { get; set; }
        public ITradingTradesGroup VnpVENC8nh { get; set; }
        public ITradingTradesGroup JEqVDSQV4v { get; set; }
        public ITradingTradesGroup kF6Vi5UHDO { get; set; }

        /// <summary>
        /// The long trades' group (the one the summary's maker fills with the long trades).
        /// </summary>
        public ITradingTradesGroup Lon => EKIVCKdXMP;

        /// <summary>
        /// Winners in percent of all trades, the mean and the sum of their profits, the profit against
        /// the drawdown and against buy and hold.
        /// </summary>
        public double m0JVT5cLeT { get; set; }
        /// <summary>
        /// Like m0JVT5cLeT above, these are plain doubles that start at 0.0 before any assignment
        /// and return exactly the last value set; none of them is derived here from the trade
        /// groups or the list of results.
        /// </summary>
        public double JEBV8CWyFK { get; set; }
        public double JwdVbwnbdu { get; set; }
        public double mHDVJuNqIx { get; set; }
        public double O5sVhdNbcB { get; set; }

        /// <summary>
        /// The trades' tag ids: their mean, spread and skew; and the mean position size against the capital.
        /// </summary>
        public double Lra4A0QMUaGbqYIBuS { get; set; }
        /// <summary>
        /// Plain double auto-properties with no range check, so 0.0 is both the default and a
        /// possible real value; a reader cannot tell "never set" from "set to zero".
        /// </summary>
        public double M1AydAQoZ3EGdB9ly4 { get; set; }
        public double mFij2fQMUanddO4NxU { get; set; }
        /// <summary>
        /// Stored as given with no bound or scale check, so the scale of this percentage is decided
        /// entirely by whatever code assigns it.
        /// </summary>
        public double AveragePositionSizePercent { get; set; }
        #endregion

        #region AllTrades
        /// <summary>
        /// Every metric in this region follows one pattern: a private backing field plus a public
        /// property whose get returns the field and whose set overwrites it, with no validation or
        /// change notification. The AllTrades value lives in its own field; nothing here adds the
        /// long and short values into it.
        /// </summary>
        private Values.DoubleType _totalNetProfitAllTrades;
        public Values.DoubleType TotalNetProfitAllTrades
        {
            get { return _totalNetProfitAllTrades; }
            set { _totalNetProfitAllTrades = value; }
        }

        private Values.DoubleType _totalNetProfitLongTrades;
        public Values.DoubleType TotalNetProfitLongTrades
        {
            get { return _totalNetProfitLongTrades; }
            set { _totalNetProfitLongTrades = value; }
        }

        private Values.DoubleType _totalNetProfitShortTrades;
        public Values.DoubleType TotalNetProfitShortTrades
        {
            get { return _totalNetProfitShortTrades; }
            set { _totalNetProfitShortTrades = value; }
        }

        /// <summary>
        /// Gross profit figures are held separately from the net profit totals above, so setting
        /// one never updates another; code that changes any of these must set the related ones
        /// itself to keep them in step.
        /// </summary>
        private Values.DoubleType _grossProfitAllTrades;
        public Values.DoubleType GrossProfitAllTrades
        {
            get { return _grossProfitAllTrades; }
            set { _grossProfitAllTrades = value; }
        }

        private Values.DoubleType _grossProfitLongTrades;
        public Values.DoubleType GrossProfitLongTrades
        {
            get { return _grossProfitLongTrades; }
            set { _grossProfitLongTrades = value; }
        }

        private Values.DoubleType _grossProfitShortTrades;
        public Values.DoubleType GrossProfitShortTrades
        {
            get { return _grossProfitShortTrades; }
            set { _grossProfitShortTrades = value; }
        }

        /// <summary>
        /// The "Los" spelling is part of these member names and must be kept by callers. No code
        /// here forces a loss figure to be negative or positive; the value read back is exactly the
        /// value last written.
        /// </summary>
        private Values.DoubleType _grossLosAllTrades;
        public Values.DoubleType GrossLosAllTrades
        {
            get { return _grossLosAllTrades; }
            set { _grossLosAllTrades = value; }
        }

        private Values.DoubleType _grossLosLongTrades;
        public Values.DoubleType GrossLosLongTrades
        {
            get { return _grossLosLongTrades; }
            set { _grossLosLongTrades = value; }
        }

        private Values.DoubleType _grossLosShortTrades;
        public Values.DoubleType GrossLosShortTrades
        {
            get { return _grossLosShortTrades; }
            set { _grossLosShortTrades = value; }
        }

        /// <summary>
        /// Commission values are not subtracted from or added to any profit property here; they are
        /// stored alongside them and only match them if the writer keeps them matched.
        /// </summary>
        private Values.DoubleType _commissionAllTrades;
        public Values.DoubleType CommissionAllTrades
        {
            get { return _commissionAllTrades; }
            set { _commissionAllTrades = value; }
        }

        private Values.DoubleType _commissionLongTrades;
        public Values.DoubleType CommissionLongTrades
        {
            get { return _commissionLongTrades; }
            set { _commissionLongTrades = value; }
        }

        private Values.DoubleType _commissionShortTrades;
        public Values.DoubleType CommissionShortTrades
        {
            get { return _commissionShortTrades; }
            set { _commissionShortTrades = value; }
        }

        /// <summary>
        /// Profit factors are stored, not computed from the gross profit and gross loss properties,
        /// so the two can disagree if only one side is updated after the other.
        /// </summary>
        private Values.DoubleType _profitFactorAllTrades;
        public Values.DoubleType ProfitFactorAllTrades
        {
            get { return _profitFactorAllTrades; }
            set { _profitFactorAllTrades = value; }
        }

        private Values.DoubleType _profitFactorLongTrades;
        public Values.DoubleType ProfitFactorLongTrades
        {
            get { return _profitFactorLongTrades; }
            set { _profitFactorLongTrades = value; }
        }

        private Values.DoubleType _profitFactorShortTrades;
        public Values.DoubleType ProfitFactorShortTrades
        {
            get { return _profitFactorShortTrades; }
            set { _profitFactorShortTrades = value; }
        }

        /// <summary>
        /// Each cumulative profit is a single DoubleType value per suffix, not a sequence, so only
        /// one figure per group survives the last assignment.
        /// </summary>
        private Values.DoubleType _cumulativeProfitAllTrades;
        public Values.DoubleType CumulativeProfitAllTrades
        {
            get { return _cumulativeProfitAllTrades; }
            set { _cumulativeProfitAllTrades = value; }
        }

        private Values.DoubleType _cumulativeProfitLongTrades;
        public Values.DoubleType CumulativeProfitLongTrades
        {
            get { return _cumulativeProfitLongTrades; }
            set { _cumulativeProfitLongTrades = value; }
        }

        private Values.DoubleType _cumulativeProfitShortTrades;
        public Values.DoubleType CumulativeProfitShortTrades
        {
            get { return _cumulativeProfitShortTrades; }
            set { _cumulativeProfitShortTrades = value; }
        }

        /// <summary>
        /// These drawdown values pair by suffix with the DateTime properties that follow, but
        /// nothing links them; updating a drawdown without its date leaves the old or default date
        /// in place.
        /// </summary>
        private Values.DoubleType _maxDrawDownAllTrades;
        public Values.DoubleType MaxDrawDownAllTrades
        {
            get { return _maxDrawDownAllTrades; }
            set { _maxDrawDownAllTrades = value; }
        }

        private Values.DoubleType _maxDrawDownLongTrades;
        public Values.DoubleType MaxDrawDownLongTrades
        {
            get { return _maxDrawDownLongTrades; }
            set { _maxDrawDownLongTrades = value; }
        }

        private Values.DoubleType _maxDrawDownShortTrades;
        public Values.DoubleType MaxDrawDownShortTrades
        {
            get { return _maxDrawDownShortTrades; }
            set { _maxDrawDownShortTrades = value; }
        }

        /// <summary>
        /// A DateTime field that was never set holds default(DateTime), which is DateTime.MinValue
        /// with Kind Unspecified; comparing against DateTime.MinValue is the only way to see that
        /// no date was stored.
        /// </summary>
        private System.DateTime _maxDrawDownDateTimeAllTrades;
        public System.DateTime MaxDrawDownDateTimeAllTrades
        {
            get { return _maxDrawDownDateTimeAllTrades; }
            set { _maxDrawDownDateTimeAllTrades = value; }
        }

        private System.DateTime _maxDrawDownDateTimeLongTrades;
        public System.DateTime MaxDrawDownDateTimeLongTrades
        {
            get { return _maxDrawDownDateTimeLongTrades; }
            set { _maxDrawDownDateTimeLongTrades = value; }
        }

        private System.DateTime _maxDrawDownDateTimeShortTrades;
        public System.DateTime MaxDrawDownDateTimeShortTrades
        {
            get { return _maxDrawDownDateTimeShortTrades; }
            set { _maxDrawDownDateTimeShortTrades = value; }
        }

        /// <summary>
        /// Trade counts are int and start at 0, while the win and loss counts below use DoubleType,
        /// so comparing or combining them mixes two different types.
        /// </summary>
        private int _countOfTrades4AllTrades;
        public int CountOfTrades4AllTrades
        {
            get { return _countOfTrades4AllTrades; }
            set { _countOfTrades4AllTrades = value; }
        }

        private int _countOfTrades4LongTrades;
        public int CountOfTrades4LongTrades
        {
            get { return _countOfTrades4LongTrades; }
            set { _countOfTrades4LongTrades = value; }
        }

        private int _countOfTrades4ShortTrades;
        public int CountOfTrades4ShortTrades
        {
            get { return _countOfTrades4ShortTrades; }
            set { _countOfTrades4ShortTrades = value; }
        }

        /// <summary>
        /// Win counts are DoubleType rather than int, and there is no check that they stay at or
        /// below the matching CountOfTrades4 value.
        /// </summary>
        private Values.DoubleType _countOfWinTrades4AllTrades;
        public Values.DoubleType CountOfWinTrades4AllTrades
        {
            get { return _countOfWinTrades4AllTrades; }
            set { _countOfWinTrades4AllTrades = value; }
        }

        private Values.DoubleType _countOfWinTrades4LongTrades;
        public Values.DoubleType CountOfWinTrades4LongTrades
        {
            get { return _countOfWinTrades4LongTrades; }
            set { _countOfWinTrades4LongTrades = value; }
        }

        private Values.DoubleType _countOfWinTrades4ShortTrades;
        public Values.DoubleType CountOfWinTrades4ShortTrades
        {
            get { return _countOfWinTrades4ShortTrades; }
            set { _countOfWinTrades4ShortTrades = value; }
        }

        /// <summary>
        /// Nothing keeps wins plus losses equal to the trade count: for example
        /// CountOfTrades4AllTrades can hold 10 while CountOfWinTrades4AllTrades holds 6 and
        /// CountOfLosTrades4AllTrades holds 5, and all three are returned as stored.
        /// </summary>
        private Values.DoubleType _countOfLosTrades4AllTrades;
        public Values.DoubleType CountOfLosTrades4AllTrades
        {
            get { return _countOfLosTrades4AllTrades; }
            set { _countOfLosTrades4AllTrades = value; }
        }

        private Values.DoubleType _countOfLosTrades4LongTrades;
        public Values.DoubleType CountOfLosTrades4LongTrades
        {
            get { return _countOfLosTrades4LongTrades; }
            set { _countOfLosTrades4LongTrades = value; }
        }

        private Values.DoubleType _countOfLosTrades4ShortTrades;
        public Values.DoubleType CountOfLosTrades4ShortTrades
        {
            get { return _countOfLosTrades4ShortTrades; }
            set { _countOfLosTrades4ShortTrades = value; }
        }

        /// <summary>
        /// The average trade is not derived here from the total net profit and trade count; it
        /// keeps its own value, which stays unchanged when either of those is reassigned.
        /// </summary>
        private Values.DoubleType _avgTradeAllTrades;
        public Values.DoubleType AvgTradeAllTrades
        {
            get { return _avgTradeAllTrades; }
            set { _avgTradeAllTrades = value; }
        }

        private Values.DoubleType _avgTradeLongTrades;
        public Values.DoubleType AvgTradeLongTrades
        {
            get { return _avgTradeLongTrades; }
            set { _avgTradeLongTrades = value; }
        }

        private Values.DoubleType _avgTradeShortTrades;
        public Values.DoubleType AvgTradeShortTrades
        {
            get { return _avgTradeShortTrades; }
            set { _avgTradeShortTrades = value; }
        }

        /// <summary>
        /// Average winning trade per suffix, stored independently of the gross profit and win count
        /// properties.
        /// </summary>
        private Values.DoubleType _avgWinTradeAllTrades;
        public Values.DoubleType AvgWinTradeAllTrades
        {
            get { return _avgWinTradeAllTrades; }
            set { _avgWinTradeAllTrades = value; }
        }

        private Values.DoubleType _avgWinTradeLongTrades;
        public Values.DoubleType AvgWinTradeLongTrades
        {
            get { return _avgWinTradeLongTrades; }
            set { _avgWinTradeLongTrades = value; }
        }

        private Values.DoubleType _avgWinTradeShortTrades;
        public Values.DoubleType AvgWinTradeShortTrades
        {
            get { return _avgWinTradeShortTrades; }
            set { _avgWinTradeShortTrades = value; }
        }

        /// <summary>
        /// Average losing trade per suffix, kept apart from the gross loss and loss count
        /// properties; its sign is whatever the writer chose.
        /// </summary>
        private Values.DoubleType _avgLosTradeAllTrades;
        public Values.DoubleType AvgLosTradeAllTrades
        {
            get { return _avgLosTradeAllTrades; }
            set { _avgLosTradeAllTrades = value; }
        }

        private Values.DoubleType _avgLosTradeLongTrades;
        public Values.DoubleType AvgLosTradeLongTrades
        {
            get { return _avgLosTradeLongTrades; }
            set { _avgLosTradeLongTrades = value; }
        }

        private Values.DoubleType _avgLosTradeShortTrades;
        public Values.DoubleType AvgLosTradeShortTrades
        {
            get { return _avgLosTradeShortTrades; }
            set { _avgLosTradeShortTrades = value; }
        }

        /// <summary>
        /// The win/loss ratio is a stored DoubleType and is not recomputed from the average win and
        /// loss properties above when they change.
        /// </summary>
        private Values.DoubleType _ratioWinLosAllTrades;
        public Values.DoubleType RatioWinLosAllTrades
        {
            get { return _ratioWinLosAllTrades; }
            set { _ratioWinLosAllTrades = value; }
        }

        private Values.DoubleType _ratioWinLosLongTrades;
        public Values.DoubleType RatioWinLosLongTrades
        {
            get { return _ratioWinLosLongTrades; }
            set { _ratioWinLosLongTrades = value; }
        }

        private Values.DoubleType _ratioWinLosShortTrades;
        public Values.DoubleType RatioWinLosShortTrades
        {
            get { return _ratioWinLosShortTrades; }
            set { _ratioWinLosShortTrades = value; }
        }

        /// <summary>
        /// Longest streak counters are plain ints starting at 0; any int, including a negative one,
        /// is accepted by the setter.
        /// </summary>
        private int _maxConseqWinnersAllTrades;
        public int MaxConseqWinnersAllTrades
        {
            get { return _maxConseqWinnersAllTrades; }
            set { _maxConseqWinnersAllTrades = value; }
        }

        private int _maxConseqWinnersLongTrades;
        public int MaxConseqWinnersLongTrades
        {
            get { return _maxConseqWinnersLongTrades; }
            set { _maxConseqWinnersLongTrades = value; }
        }

        private int _maxConseqWinnersShortTrades;
        public int MaxConseqWinnersShortTrades
        {
            get { return _maxConseqWinnersShortTrades; }
            set { _maxConseqWinnersShortTrades = value; }
        }

        /// <summary>
        /// Losing-streak counters mirror the winner counters above and are likewise never checked
        /// against the loss counts.
        /// </summary>
        private int _maxConseqLosersAllTrades;
        public int MaxConseqLosersAllTrades
        {
            get { return _maxConseqLosersAllTrades; }
            set { _maxConseqLosersAllTrades = value; }
        }

        private int _maxConseqLosersLongTrades;
        public int MaxConseqLosersLongTrades
        {
            get { return _maxConseqLosersLongTrades; }
            set { _maxConseqLosersLongTrades = value; }
        }

        private int _maxConseqLosersShortTrades;
        public int MaxConseqLosersShortTrades
        {
            get { return _maxConseqLosersShortTrades; }
            set { _maxConseqLosersShortTrades = value; }
        }

        /// <summary>
        /// Largest winning trade per suffix; nothing compares it with the average win, so it can
        /// hold a value smaller than that average if written so.
        /// </summary>
        private Values.DoubleType _largestWinTrade4AllTrades;
        public Values.DoubleType LargestWinTrade4AllTrades
        {
            get { return _largestWinTrade4AllTrades; }
            set { _largestWinTrade4AllTrades = value; }
        }

        private Values.DoubleType _largestWinTrade4LongTrades;
        public Values.DoubleType LargestWinTrade4LongTrades
        {
            get { return _largestWinTrade4LongTrades; }
            set { _largestWinTrade4LongTrades = value; }
        }

        private Values.DoubleType _largestWinTrade4ShortTrades;
        public Values.DoubleType LargestWinTrade4ShortTrades
        {
            get { return _largestWinTrade4ShortTrades; }
            set { _largestWinTrade4ShortTrades = value; }
        }

        /// <summary>
        /// Largest losing trade per suffix, with the same lack of sign or ordering checks as the
        /// other loss figures.
        /// </summary>
        private Values.DoubleType _largestLosTrade4AllTrades;
        public Values.DoubleType LargestLosTrade4AllTrades
        {
            get { return _largestLosTrade4AllTrades; }
            set { _largestLosTrade4AllTrades = value; }
        }

        private Values.DoubleType _largestLosTrade4LongTrades;
        public Values.DoubleType LargestLosTrade4LongTrades
        {
            get { return _largestLosTrade4LongTrades; }
            set { _largestLosTrade4LongTrades = value; }
        }

        private Values.DoubleType _largestLosTrade4ShortTrades;
        public Values.DoubleType LargestLosTrade4ShortTrades
        {
            get { return _largestLosTrade4ShortTrades; }
            set { _largestLosTrade4ShortTrades = value; }
        }

        /// <summary>
        /// Trades-per-day averages are plain doubles rather than DoubleType, so they start at 0.0
        /// and can hold fractions such as 2.5.
        /// </summary>
        private double _avgCountOfTradesPerDayAllTrades;
        public double AvgCountOfTradesPerDayAllTrades
        {
            get { return _avgCountOfTradesPerDayAllTrades; }
            set { _avgCountOfTradesPerDayAllTrades = value; }
        }

        private double _avgCountOfTradesPerDayLongTrades;
        public double AvgCountOfTradesPerDayLongTrades
        {
            get { return _avgCountOfTradesPerDayLongTrades; }
            set { _avgCountOfTradesPerDayLongTrades = value; }
        }

        private double _avgCountOfTradesPerDayShortTrades;
        public double AvgCountOfTradesPerDayShortTrades
        {
            get { return _avgCountOfTradesPerDayShortTrades; }
            set { _avgCountOfTradesPerDayShortTrades = value; }
        }

        /// <summary>
        /// Time-in-market averages are doubles whose unit is not fixed by this class; any
        /// conversion is up to the code that assigns and reads them.
        /// </summary>
        private double _avgTimeInMarketOverAllTrades;
        public double AvgTimeInMarketOverAllTrades
        {
            get { return _avgTimeInMarketOverAllTrades; }
            set { _avgTimeInMarketOverAllTrades = value; }
        }

        private double _avgTimeInMarketOverLongTrades;
        public double AvgTimeInMarketOverLongTrades
        {
            get { return _avgTimeInMarketOverLongTrades; }
            set { _avgTimeInMarketOverLongTrades = value; }
        }

        private double _avgTimeInMarketOverShortTrades;
        public double AvgTimeInMarketOverShortTrades
        {
            get { return _avgTimeInMarketOverShortTrades; }
            set { _avgTimeInMarketOverShortTrades = value; }
        }

        /// <summary>
        /// Bars-in-trade averages are doubles, so a fractional mean is kept as is: if the writer
        /// stores 7 bars over 2 trades as 3.5, 3.5 is what the getter returns.
        /// </summary>
        private double _avgBarsInTradeOverAllTrades;
        public double AvgBarsInTradeOverAllTrades
        {
            get { return _avgBarsInTradeOverAllTrades; }
            set { _avgBarsInTradeOverAllTrades = value; }
        }

        private double _avgBarsInTradeOverLongTrades;
        public double AvgBarsInTradeOverLongTrades
        {
            get { return _avgBarsInTradeOverLongTrades; }
            set { _avgBarsInTradeOverLongTrades = value; }
        }

        private double _avgBarsInTradeOverShortTrades;
        public double AvgBarsInTradeOverShortTrades
        {
            get { return _avgBarsInTradeOverShortTrades; }
            set { _avgBarsInTradeOverShortTrades = value; }
        }

        /// <summary>
        /// Profit per month is stored per suffix as a DoubleType and is not computed from the total
        /// net profit or any dates in this class.
        /// </summary>
        private Values.DoubleType _profitPerMonthAllTrades;
        public Values.DoubleType ProfitPerMonthAllTrades
        {
            get { return _profitPerMonthAllTrades; }
            set { _profitPerMonthAllTrades = value; }
        }

        private Values.DoubleType _profitPerMonthLongTrades;
        public Values.DoubleType ProfitPerMonthLongTrades
        {
            get { return _profitPerMonthLongTrades; }
            set { _profitPerMonthLongTrades = value; }
        }

        private Values.DoubleType _profitPerMonthShortTrades;
        public Values.DoubleType ProfitPerMonthShortTrades
        {
            get { return _profitPerMonthShortTrades; }
            set { _profitPerMonthShortTrades = value; }
        }

        /// <summary>
        /// MAE values per suffix, held as DoubleType with no relation enforced to any profit or
        /// loss property.
        /// </summary>
        private Values.DoubleType _maeAllTrades;
        public Values.DoubleType MaeAllTrades
        {
            get { return _maeAllTrades; }
            set { _maeAllTrades = value; }
        }

        private Values.DoubleType _maeLongTrades;
        public Values.DoubleType MaeLongTrades
        {
            get { return _maeLongTrades; }
            set { _maeLongTrades = value; }
        }

        private Values.DoubleType _maeShortTrades;
        public Values.DoubleType MaeShortTrades
        {
            get { return _maeShortTrades; }
            set { _maeShortTrades = value; }
        }

        /// <summary>
        /// MFE values per suffix, stored and returned unchanged, independent of the MAE values
        /// above.
        /// </summary>
        private Values.DoubleType _mfeAllTrades;
        public Values.DoubleType MfeAllTrades
        {
            get { return _mfeAllTrades; }
            set { _mfeAllTrades = value; }
        }

        private Values.DoubleType _mfeLongTrades;
        public Values.DoubleType MfeLongTrades
        {
            get { return _mfeLongTrades; }
            set { _mfeLongTrades = value; }
        }

        private Values.DoubleType _mfeShortTrades;
        public Values.DoubleType MfeShortTrades
        {
            get { return _mfeShortTrades; }
            set { _mfeShortTrades = value; }
        }

        /// <summary>
        /// ETD values per suffix close the region; like every other metric here, they are only ever
        /// changed through their setters and are not tied to the MAE or MFE values.
        /// </summary>
        private Values.DoubleType _etdAllTrades;
        public Values.DoubleType EtdAllTrades
        {
            get { return _etdAllTrades; }
            set { _etdAllTrades = value; }
        }

        private Values.DoubleType _etdLongTrades;
        public Values.DoubleType EtdLongTrades
        {
            get { return _etdLongTrades; }
            set { _etdLongTrades = value; }
        }

        private Values.DoubleType _etdShortTrades;
        public Values.DoubleType EtdShortTrades
        {
            get { return _etdShortTrades; }
            set { _etdShortTrades = value; }
        }
        #endregion
    }
}
