using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using BarHistoryLoading;

namespace CorrelationSeriesModel
{
    /// <summary>
    /// Holds the bar loader, the instrument and its latest correlation value for a single
    /// instrument.
    /// </summary>
    internal class CorrelationSeries
    {
        private bool isUpdated;
        private bool isLoaded;
        /// <summary>
        /// Lock object for access to this series.
        /// </summary>
        private readonly object syncRoot;
        private readonly BarSeriesLoader loader;
        private readonly IInstrument instrument;
        private ValbeZa.API.IndicatorBase indicator;

        /// <summary>
        /// Null until a value has been computed or attached.
        /// </summary>
        private double? currentValue;
        public double? GetCurrentValue() { return currentValue; }
        private void SetCurrentValue(double? value) { }
        public string GetDisplayName() { return null; }

        public CorrelationSeries(BarSeriesLoader loader, IInstrument instrument)
        {
            // The series starts unloaded, with no value and no indicator, until bars are loaded
            // and an indicator is attached.
            isLoaded = false;
            this.loader = loader;
            this.instrument = instrument;
            currentValue = new double?();
            syncRoot = new object();
            indicator = null;
        }

        /// <summary>
        /// Value is optional. Null leaves the series without a current value.
        /// </summary>
        public void AttachIndicator(ValbeZa.API.IndicatorBase indicator, double? value = null)
        {
        }

        private void OnInstrumentUpdated(object sender, EventArgs e)
        {
        }

        public IEnumerable<double> GetValues()
        {
            return null;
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
        }

        /// <summary>
        /// Returns whether the update was handled.
        /// </summary>
        public bool ProcessUpdate(IUpdatedBars updatedBars)
        {
            return true;
        }

        /// <summary>
        /// Static index/count check that uses no instance state.
        /// </summary>
        public static bool IsAligned(int index, int count)
        {
            return true;
        }
    }
}
