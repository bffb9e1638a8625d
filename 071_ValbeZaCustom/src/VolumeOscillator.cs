using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

/// <description>
/// Indicator volume Oscillator
/// </description>
/// 

#region ValbeZa Automatically Generated Code. DO NOT CHANGE!

namespace ValbeZa.Custom
{
    /// <summary>
    /// The Volume Oscillator uses the difference between the moving averages based
    /// on the trading volume.
    /// The result is similar to the MACD or any other oscillator where moving
    /// averages are applied.
    /// </summary>
    [Description("The Volume Oscillator uses the difference between the moving averages based on the trading volume."
                + " The result is similar to the MACD or any other oscillator where moving averages are applied.")]
    public class VolumeOscillator : Indicator
    {
        /// <summary>
        /// The constructor only chains to the base class, so settings start at int default zero
        /// until the platform assigns them.
        /// </summary>
        public VolumeOscillator()
            : base()
        { }

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "VolumeOscillator"));
        }

        protected override void OnCalculate()
        {
            // The fast average of the volume less the slow one.
            OutSeries.Set(EMA(Volume, _Fast)[0] - EMA(Volume, _Slow)[0]);
        }

        #region Properties
        /// <summary>
        /// Fast and Slow are independent settings, and nothing enforces Fast &lt; Slow.
        /// </summary>
        [Description("Count of historical bars for the fast SMA")]
        [InputParameter]
        public int Fast
        {
            get { return _Fast; }
            set { this._Fast = value; }
        }
        private int _Fast;
        [Description("Count of historical bars the slow SMA")]
        [InputParameter]
        public int Slow
        {
            get { return this._Slow; }
            set { this._Slow = value; }
        }
        private int _Slow;
        /// <summary>
        /// The oscillator is a difference of two averages, so zero marks where the fast and slow
        /// averages are equal.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public override double MiddleRange
        {
            get
            {
                return 0;
            }
        }

        #endregion

		/// <summary>
		/// Placed in the MACD group, matching its MACD-like construction.
		/// </summary>
		public override ConditionsFilter ConditionFilter
        {
            get 
            {
				return ConditionsFilter.Macd;
			}
        }
   }
}
#endregion
