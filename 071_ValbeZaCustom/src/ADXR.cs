using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Worked example of the described formula: an ADX of 30 now and 20 n bars ago gives (30 + 20)
    /// / 2 = 25.
    /// </summary>
    [Description("The ADXR is the ADX indicator plus the ADX from n days ago divided by 2. Written as an equation, it looks like this: (current ADX + ADX n days ago) / 2.")]
    public class ADXR : Indicator
    {
		#region Variables
		/// <summary>
		/// Both defaults are 14, but the public Interval and Period properties do not read or write
		/// these fields.
		/// </summary>
		private int _Interval = 14; // Default setting for Interval
		private int _Period = 14; // Default setting for Period
		#endregion

		#region Properties

        /// <summary>
        /// Average of the current ADX in relation to <n> bars ago.
        /// </summary>
        /// <returns></returns>
        [Description("Average of the current ADX in relation to <n> bars ago.")]
        [InputParameter]
        public int Interval
		{
			get { return _Interval; }
			set { _Interval = value; }
		}

        /// <summary>
        /// Numbers of historical bars.
        /// </summary>
        [Description("Numbers of historical bars.")]
        [InputParameter]
		public int Period
		{
			get { return _Period; }
			set { _Period = value; }
		}


        /// <summary>
        /// Hidden from the grid and serialization; both ranges report 0.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange
        {
            get
            {
                return 0;
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Reports that every condition filter applies.
        /// </summary>
        public override ConditionsFilter ConditionFilter
        {
            get { return ConditionsFilter.All; }
        }

		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ADXR" /> class.
		/// </summary>
        public ADXR()
		{
			
		}
		#endregion

		#region OnInit
		/// <summary>
		/// Called when [init].
		/// </summary>
		protected override void OnInit()
		{
            Add(new OutputDescriptor(Color.Blue, "ADXR"));
            IsOverlay = false;
		}
		#endregion

		/// <summary>
		/// Calculate the indicator.
		/// </summary>
		protected override void OnCalculate()
		{
            // The current ADX and the ADX Interval bars ago, averaged; before then the ADX alone.
            ADX adx = ADX(Period);
            OutSeries.Set(ProcessingBarIndex < Interval ? adx[0] : (adx[0] + adx[Interval]) / 2);
		}
	}
}
