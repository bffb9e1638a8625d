/*
 * Holds one instrument's bar closes keyed by bar time and correlates them with another series.
 * LoadBars replaces the closes from a bar store, GetValues hands out a snapshot, and CorrelateWith
 * pairs the closes at times both series share and turns them into a Pearson coefficient that also
 * becomes this series' current value. All access to the closes goes through syncRoot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using BarHistoryLoading;

namespace CorrelationSeriesModel
{
    internal class CorrelationSeries
    {
        private bool isUpdated;
        private bool isLoaded;
        /// <summary>
        /// Guards closes; LoadBars, GetValues and CorrelateWith each take it before touching the
        /// list.
        /// </summary>
        private readonly object syncRoot;
        private readonly BarSeriesLoader loader;
        private readonly IInstrument instrument;
        private ValbeZa.API.IndicatorBase indicator;

        /// <summary>
        /// Null until CorrelateWith runs, and null again whenever the last correlation could not be
        /// computed.
        /// </summary>
        private double? currentValue;
        /// <summary>
        /// The loaded closes by bar time.
        /// </summary>
        private readonly SortedList<DateTime, double> closes = new SortedList<DateTime, double>();
        public double? GetCurrentValue() { return currentValue; }
        private void SetCurrentValue(double? value) { currentValue = value; }
        public string GetDisplayName() { return instrument.Symbol; }

        public CorrelationSeries(BarSeriesLoader loader, IInstrument instrument)
        {
            isLoaded = false;
            this.loader = loader;
            this.instrument = instrument;
            // An empty nullable, so the series starts with no current value.
            currentValue = new double?();
            syncRoot = new object();
            indicator = null;
        }

        public void AttachIndicator(ValbeZa.API.IndicatorBase indicator, double? value = null)
        {
        }

        private void OnInstrumentUpdated(object sender, EventArgs e)
        {
        }

        public IEnumerable<double> GetValues()
        {
            // Copies the values while the lock is held, so callers can enumerate them after it is
            // released; the SortedList keeps them in ascending bar-time order.
            lock (syncRoot)
                return new List<double>(closes.Values);
        }

        public IInstrument FindInstrument(int index, int count)
        {
            return null;
        }

        public IInstrument FindPairedInstrument(int index, int count)
        {
            return null;
        }

        public void Recalculate()
        {
        }

        public void LoadBars(IBarStore store)
        {
            lock (syncRoot)
            {
                // Cleared first so closes from an earlier load do not survive; the indexer write
                // means a repeated timestamp keeps the last close seen.
                closes.Clear();
                foreach (var bar in store)
                    closes[bar.Timestamp] = bar.Close;
                isLoaded = true;
            }
        }

        /// <summary>
        /// The loader of the series' bars.
        /// </summary>
        public BarSeriesLoader Loader
        {
            get { return loader; }
        }

        public IInstrument Instrument
        {
            get { return instrument; }
        }

        /// <summary>
        /// Pearson's correlation coefficient of this series' closes and the other's over the last period
        /// bar times both have; null with fewer than two such times or when either series is flat. It
        /// becomes the series' current value.
        /// </summary>
        public double? CorrelateWith(CorrelationSeries other, int period)
        {
            var x = new List<double>();
            var y = new List<double>();
            // Locks this series first, then the other. Only times present in both are kept, newest
            // first, up to period of them: with this series at t1..t5, the other at t2, t4 and t5,
            // and period 2, the pairs come from t5 and t4. A period of zero or less yields no
            // pairs.
            lock (syncRoot)
                lock (other.syncRoot)
                    foreach (var time in closes.Keys.Where(other.closes.ContainsKey).Reverse().Take(period))
                    {
                        x.Add(closes[time]);
                        y.Add(other.closes[time]);
                    }
            double? value = null;
            // With fewer than two shared times the coefficient is undefined and stays null.
            if (x.Count >= 2)
            {
                double meanX = x.Average(), meanY = y.Average(), covariance = 0, varianceX = 0, varianceY = 0;
                for (int i = 0; i < x.Count; i++)
                {
                    covariance += (x[i] - meanX) * (y[i] - meanY);
                    varianceX += (x[i] - meanX) * (x[i] - meanX);
                    varianceY += (y[i] - meanY) * (y[i] - meanY);
                }
                // A flat series has zero variance and would divide by zero, so the value stays
                // null. Example: x = 1, 2, 3 and y = 2, 4, 6 give covariance 4, variances 2 and 8,
                // and 4 / sqrt(16) = 1.
                if (varianceX > 0 && varianceY > 0)
                    value = covariance / Math.Sqrt(varianceX * varianceY);
            }
            // Stored even when null, so the current value always reflects the last call.
            SetCurrentValue(value);
            return value;
        }

        public bool ProcessUpdate(IUpdatedBars updatedBars)
        {
            return true;
        }

        public static bool IsAligned(int index, int count)
        {
            return true;
        }
    }
}
