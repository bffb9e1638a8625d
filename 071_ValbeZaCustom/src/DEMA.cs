using System;
using System.ComponentModel;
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
		}

		protected override void OnCalculate()
		{
            // Squared smoothing factor. For example, Period 9 gives (2/10)^2 = 0.04.
            double alpha1_2 = Math.Pow((double)2 / (Period + 1), 2);

            if (FirstTickOfBar && ProcessingBarIndex == 0)
            {
                // The first bar seeds the series with the close because there are no earlier
                // values to extend.
                OutSeries.Set(Close[0]);
            }
            else
            {
                Ayenax += 1;
                // Two-step extrapolation from the last two outputs plus an alpha-squared term. The
                // Input terms reduce to Input[0] - Input[1].
                double value =  2 * OutSeries.GetValue(1) - OutSeries.GetValue(2) + alpha1_2 * (InSeries[0] - 2 * InSeries[1] + InSeries[1]);

                OutSeries.Set(value);

            }
        
		}

        int Ayenax = 0;

        #endregion

    }

}
