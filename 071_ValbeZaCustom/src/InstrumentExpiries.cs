#region

using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Draws vertical lines at future expiry dates and, optionally, at option expiry dates of the
    /// chart instrument.
    /// </summary>
    [Description("Future Expiries")]
    public class InstrumentExpiries : Indicator
    {
        #region Variables
        private IEnumerable<DateTime> expiries;
        private Color _lineColor = Color.Blue;
        /// <summary>
        /// Shows five expiries unless the user sets another count.
        /// </summary>
        private int _expiryCount = 5;
        /// <summary>
        /// By default only expiries that have not yet passed are shown.
        /// </summary>
        private bool _ignoreOutdated = true;
        private bool showOptionExpiries = true;
        #endregion

        #region Methods

        /// <summary>
        ///     Init the indicator
        /// </summary>
        protected override void OnInit()
        {
        }

        protected override void OnStart()
        {
            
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
            // This string form is what the chart saves and restores.
            get { return SerializableColor.ToString(LineColor); }
            set { LineColor = SerializableColor.FromString(value); }
        }
        #endregion
    }
}
