/*
 * Holds per-instrument lists of time-stamped values and a list of registered instrument, time
 * frame and BarsUpdateDeledate triples, and reports ask and bid prices for a quote through
 * nullable out parameters.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using ValbeZa.Helper.Collection;
using ValbeZa.Helper;

namespace ValbeZa.RalvoZa.Configuration
{
    internal class SpreadCalculator : IDisposable
    {
        /// <summary>
        /// Readonly fixes only the dictionary reference; its entries and their lists can still
        /// change.
        /// </summary>
        private readonly Dictionary<IInstrument, SynchronizedList<(DateTime, double)>> Spreads;
        private readonly List<(IInstrument, ITimeFrame, BarsUpdateDeledate)> RegisteredTimeFrames;

        public void CalculateSpread(OverrideMapSpreed map, IInstrument instrument, DateTime quoteTime, double? lastPrice, out double? askPrice, out double? bidPrice)
        {
            // Out parameters must be assigned on every path before the method returns, so both
            // start as null.
            askPrice = null;
            bidPrice = null;
        }

        private void ConvertToTickSpreadValues(OverrideMapSpreed a, IInstrument b, DateTime c, double? d, out double? e, out double? f)
        {
            e = null;
            f = null;
        }

        private void UpdateTickSpreadValues(IUpdatedBars a, int b)
        {
        }

        private void RemoveOverspently(SynchronizedList<(DateTime, double)> a, Bar b, Bar c, int d, int e)
        {
        }

        public void Dispose()
        {
        }
    }
}
