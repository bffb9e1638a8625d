/*
 * Marks the chart instrument's upcoming expiry dates as dashed vertical lines on the price panel.
 * OnStart gathers the dates once per calculation. It walks the future expiries one after another
 * from a start time, can add the expiries of the instrument's options, and then removes
 * duplicates, sorts the dates and keeps ExpiryCount of them. OnCalculate waits for the last bar
 * and then adds one line per date, named by its ticks. The line colour also travels as a string
 * for saving.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

#endregion

/// <summary>
/// The indicator shows the next expiry dates.
/// </summary>

namespace ValbeZa.Custom
{
    [Description("Future Expiries")]
    public class InstrumentExpiries : Indicator
    {
        #region Variables
        /// <summary>
        /// Null until OnStart has run, and OnCalculate draws nothing while it is null.
        /// </summary>
        private IEnumerable<DateTime> expiries;
        private Color _lineColor = Color.Blue;
        private int _expiryCount = 5;
        private bool _ignoreOutdated = true;
        private bool showOptionExpiries = true;
        #endregion

        #region Methods

        /// <summary>
        ///     Init the indicator
        /// </summary>
        protected override void OnInit()
        {
            // The lines stand on the price panel.
            IsOverlay = true;
        }

        /// <summary>
        ///     The lines are drawn once, with the last bar.
        /// </summary>
        protected override void OnCalculate()
        {
            // Lines are added only on the last bar, once per pass, instead of once for every bar.
            if (expiries == null || ProcessingBarIndex < Bars.Count - 1)
                return;
            foreach (DateTime expiry in expiries)
                AddChartVerticalLine("Expiry" + expiry.Ticks, expiry, LineColor, DashStyle.Dash, 1);
        }

        protected override void OnStart()
        {
            // The chart instrument's future expiries and, when asked, those of its options, from its first bar on (or
            // from now, without the outdated ones); the first ExpiryCount of them.
            IInstrument instrument = Bars == null ? null : Bars.Instrument;
            if (instrument == null)
            {
                // Without an instrument, the list is empty rather than null, so the last bar draws
                // nothing.
                expiries = Enumerable.Empty<DateTime>();
                return;
            }
            // With IgnoreOutdated, the search starts now; otherwise it starts at the first bar's
            // time, so past expiries inside the chart are shown too. An empty series also falls
            // back to now.
            DateTime from = IgnoreOutdated || Bars.Count == 0 ? DateTime.Now : Bars.GetTime(0);
            List<DateTime> found = new List<DateTime>();
            // Each step asks for the expiry after the last one found, and the loop stops when none
            // is returned or ExpiryCount is reached; a count of zero or less adds nothing.
            for (FutureExpiry expiry = instrument.GetNextExpiry(from); expiry != null && found.Count < ExpiryCount; expiry = instrument.GetNextExpiry(expiry.Expiry))
                found.Add(expiry.Expiry);
            if (ShowOptionExpiries && Core != null && Core.InstrumentManager != null)
                found.AddRange((Core.InstrumentManager.GetOptions(instrument.Id) ?? Enumerable.Empty<IInstrument>()).Select(o => o.Expiry).Where(e => e > from));
            // Distinct drops an option date equal to a futures date. After sorting, Take keeps the
            // earliest ExpiryCount dates, so nearer option dates can push out later futures dates.
            expiries = found.Distinct().OrderBy(e => e).Take(ExpiryCount).ToList();
        }

        #endregion

        #region Properties

        [Category("Parameters")]
        [DisplayName("Expiries count")]
        [Description("Count of shown expiries")]
        public int ExpiryCount
        {
            get { return _expiryCount; }
            set { _expiryCount = value; }
        }

        /// <summary>
        /// Color of the vertical lines.
        /// </summary>
        [DisplayName("Line color")]
        [Description("Color of output line")]
        [Category("Parameters")]
        [XmlIgnore]
        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        [Category("Parameters")]
        [Description("Ignore outdated expiries")]
        [DisplayName("Ignore outdated")]
        public bool IgnoreOutdated
        {
            get { return _ignoreOutdated; }
            set { _ignoreOutdated = value; }
        }

        [DisplayName("Show Time marker")]
        [Description("Show market in Time scale.")]
        [InputParameter]
        public bool ShowTimeMarker { get; set; }

        [DisplayName("Show expiries for Options")]
        [Description("Show expiries of Options instruments related to Chart Instrument")]
        [Category("Parameters")]
        public bool ShowOptionExpiries
        {
            get { return showOptionExpiries; }

            set { showOptionExpiries = value; }
        }

        /// <summary>
        /// Token to save the selection in the chart.
        /// </summary>
        [Browsable(false)]
        public string LineColorSerialize
        {
            // LineColor is excluded from XML, and this string carries it through saving and
            // loading instead.
            get { return SerializableColor.ToString(LineColor); }
            set { LineColor = SerializableColor.FromString(value); }
        }
        #endregion
    }
}
