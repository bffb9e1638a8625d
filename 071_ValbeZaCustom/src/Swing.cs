using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
    /// <summary>
    /// SwingHandler derives from this class, so anything added here is inherited by the range and
    /// pivot searches.
    /// </summary>
    [Description("Shows the relative high and low points based on the strength")]
    
    [DisplayName("Swing (High/Low)")]
    public class Swing : Indicator
    {
        #region Properties
        [InputParameter]
        [Description("Required Bar for the swing point.")]
        public int Strength
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// The output series are hidden from the property grid and excluded from XML serialisation,
        /// unlike Strength, which is a saved input.
        /// </summary>
        [Browsable(false), XmlIgnore()]
        [DisplayName("Swing high")]
        public DataSeries SwingHigh { get { return null; } }

        [Browsable(false), XmlIgnore()]
        [DisplayName("Swing low")]
        public DataSeries SwingLow { get { return null; } }
        #endregion

        #region Private Variables
        /// <summary>
        /// Backing series and lists for the swing outputs; they belong to this instance.
        /// </summary>
        DataSeries swingHighSeries;
        DataSeries swingLowSeries;
        DataSeries swingHighPlot;
        DataSeries swingLowPlot;
        List<double> swingHighBarsAgo;
        List<double> swingLowBarsAgo;

        double highSwing;
        double lowSwing;
        double swingHighLast;
        double swingLowLast;

        int highBars;
        int lowBars;
        #endregion

        #region OnStartUp
        protected override void OnInit()
        {
        }
        #endregion

        #region OnCalculate
        protected override void OnCalculate()
        {
        }
        #endregion

        #region SwingHigh
        public int SwingHighBar(int barsAgo, int item, int lookBackPeriod)
        {
            return 0;
        }
        #endregion

        #region SwingLow
        public int SwingLowBar(int barsAgo, int item, int lookBackPeriod)
        {
            return 0;
        }
        #endregion
    }
}
