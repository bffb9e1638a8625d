/*
 * Wraps one trade with its state, journal ratings, tag, initial stop price and snapshot, and works
 * out the profit/loss to display in money or percent. The constructor records peak open profit
 * values from the state's statistics. UpdateHighestTradeStates can be called again to widen them,
 * and Clone copies the recorded peaks rather than recomputing them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.CommonResources;

namespace ValmeTor.TradingJournal
{
    internal sealed partial class TradingJournalItem : ICloneable<TradingJournalItem>
    {
        #region Fields
        /// <summary>
        /// Recorded peaks; null until a state with statistics has been seen.
        /// </summary>
        private double? _highestDrawDown;
        private double? _highestProfit;
        #endregion

        #region Properties
        public Trade Trade { get; set; }
        public TradeState TradeState { get; set; }
        public TradingJournalTag Tag { get; set; }
        public TradeRating EntryRating { get; set; }
        public TradeRating ExitRating { get; set; }
        public TradeRating TradeManagementRating { get; set; }
        public double InitialStopPrice { get; set; }

        public double? HighestDrawDown => _highestDrawDown;
        public double? HighestProfit => _highestProfit;

        public string SnapShot { get; set; }
        #endregion

        #region Constructor
        public TradingJournalItem(ITradingTrade trade, ITradingTradeState tradeState)
        {
            // The as casts leave Trade or TradeState null when other implementations are passed;
            // UpdateHighestTradeStates then returns early for a null state.
            Trade = trade as Trade;
            TradeState = tradeState as TradeState;
            UpdateHighestTradeStates();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Return formattet PL in right currecy with commission or with percent
        /// </summary>
        public double GetFormattedPl(ICore core, bool showPercent)
        {
            var v = TradeState.GetProfitLoss(core, Trade, true);
            // Stays 0 when the state reports no profit/loss.
            double r = 0;

            if (v != null)
            {
                // Percent is the profit/loss over the converted initial stop: a profit/loss of 50
                // against a converted stop of 200 gives 25.
                r = showPercent ? (100 * v.Value / Trade.Currency.ConvertUnit(InitialStopPrice)) : Trade.Currency.Format(v.Value);
            }

            return r;
        }

        /// <summary>
        /// Return displayed PL with or without comissions and convert subpoints to full price
        /// </summary>
        public double? GetDisplayedPl(ICore core, bool showPercent)
        {
            // Only an object whose exact type is Trade gets a value; subclasses and other types
            // return null.
            if (Trade.GetType() == typeof(Trade))
            {
                // if trade open
                double? pl = null;
                // A trade with no exit transaction is still open, so its value comes from the
                // state's open profit/loss; a closed trade uses its realized profit/loss.
                if (Trade.ExitTransaction == null)
                    pl = GetDisplayedMoney(TradeState.GetOpenProfitLoss(core, Trade), showPercent, Trade.Instrument);
                // or closed
                else
                    pl = GetDisplayedMoney(Trade.RealizedProfitLoss, showPercent, Trade.Instrument);

                return pl;
            }

            return null;
        }

        public static double? GetDisplayedMoney(double value, bool showPercent, IInstrument instrument = null)
        {
            // Without an instrument, or in percent mode, the value is returned as given. Otherwise
            // subpoints are turned into a price and then into the currency unit.
            if (instrument == null) return value;
            return showPercent ? value : instrument.Currency.ConvertUnit(instrument.SubPoints2Price(value));
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Records the peaks of the item's trade state, the best and the worst open profit its statistics saw,
        /// beyond those already recorded; a state without statistics leaves them unset.
        /// </summary>
        public void UpdateHighestTradeStates()
        {
            if (TradeState?.Statistics == null)
                return;
            // On the first call the stored peak is null, so the state's own maximum is the
            // starting value.
            _highestProfit = GetHighestTradeState(true, HighestTradeState(true) ?? TradeState.MaxProfitLoss);
            _highestDrawDown = GetHighestTradeState(false, HighestTradeState(false) ?? TradeState.MinProfitLoss);
        }

        private double? HighestTradeState(bool profit)
        {
            return profit ? HighestProfit : HighestDrawDown;
        }

        private double GetHighestTradeState(bool profit, double? current)
        {
            // current must have a value: both callers pass either the stored peak or a fallback
            // taken from the state.
            return profit ? Math.Max(current.Value, TradeState.MaxProfitLoss) : Math.Min(current.Value, TradeState.MaxProfitLoss);
        }

        private double RelativeROI(double value, double reference, int digits)
        {
            // The absolute value as a percent of reference, rounded: value -30, reference 120 and
            // 1 digit give 25.0.
            return Math.Round((100 * Math.Abs(value) / reference), digits);
        }
        #endregion

        #region From interface
        object ICloneable.Clone() => Clone();

        public TradingJournalItem Clone()
        {
            // The constructor computes peaks from the state, but the initializer then overwrites
            // them with this item's values. The clone holds the same Trade and TradeState objects
            // as the original.
            TradingJournalItem obj = new TradingJournalItem(Trade, TradeState) {
                Trade = Trade,
                Tag = Tag,
                TradeState = TradeState,
                EntryRating = EntryRating,
                ExitRating = ExitRating,
                TradeManagementRating = TradeManagementRating,
                InitialStopPrice = InitialStopPrice,
                _highestDrawDown = _highestDrawDown,
                _highestProfit = _highestProfit,
                SnapShot = SnapShot
            };

            return obj;
        }
        #endregion
    }
}
