using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("The (DMI) Dynamic Momentum Index developed by Tushar Chande and Stanley Kroll .")]
   	public class DMIndex : Indicator
    {
        private int _period;
        private int _count;

        #region Properties

        [InputParameter]
        [Description("Smooth factor RSI")]
        public int Smooth { get; set; }

        #endregion

        #region Methods

        protected override void OnInit()
        {
			// Marks the indicator as usable on daily charts.
			IsSuitableForDailyChart = true;
			
			// A single line plot named DMIndex is registered, so one output series exists.
			OutputDescriptor plot = new OutputDescriptor(Color.YellowGreen, OutputSerieDrawStyle.Line, "DMIndex");
			Add(plot);
        }

        

        protected override void OnCalculate()
        {
        
        }
               
        #endregion

        #region NonVisible Properties

        [Browsable(false)]
        [XmlIgnore()]
        public override double UpperRange { get { return 0.0; } }

        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange { get { return 0.0; } }
       
        public override ConditionsFilter ConditionFilter
        {
            get{ return ConditionsFilter.ExtremeOnly;}
        }
        #endregion
    }
}
