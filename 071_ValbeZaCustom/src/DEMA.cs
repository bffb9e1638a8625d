using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Custom;

/// <summary>
/// Shows Double exponential moving average indicator
/// </summary>    
namespace ValbeZa.Custom
{
	[Description("Is a smoother and faster Moving average developed with the purpose of reducing the lag time found in traditional moving averages.")]
	public class DEMA : Indicator
	{
        #region Properties

        [InputParameter]
        [Description("Count of historical Bars")]
        public int Period { get; set; }

        #endregion

        #region Methods

        protected override void OnInit()
		{
			// The recurrence reads two earlier values, so a warm-up of twice the period is
			// requested.
			RequiredBarsCount = Period * 2;
			Add(new OutputDescriptor(Color.Orange, "DEMA"));
		}

		protected override void OnCalculate()
		{
            // Twice the EMA less the EMA of that EMA: the lag of the single EMA is taken out.
            EMA ema = EMA(InSeries, Period);
            OutSeries.Set(2 * ema[0] - EMA(ema, Period)[0]);
		}
        int Ayenax = 0;

        #endregion

    }

}
