using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Highest High Index.
    /// </summary>
    [Description("The Highest High Index prints the index for the bars with the highest high within a specified number of periods. It is slightly different from the HighestBar() function in that it can be visualized within the chart.")]
	public class HighestHighIndex : Indicator
	{
		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Blue, "HighestHigh"));
			IsOverlay = false;
		}

		/// <summary>
		/// How many bars ago the highest high of the last BarsBack bars stood (the latest of equal highs).
		/// </summary>
		protected override void OnCalculate()
		{
			int index = 0;
			for (int i = 1; i < Math.Min(BarsBack, ProcessingBarIndex + 1); i++)
				if (High[i] > High[index])
					index = i;
			HighestHigh.Set(index);
		}


		#region Object HighestHigh Properties

		[Browsable(false)]
		[XmlIgnore]
		public DataSeries HighestHigh
		{
			// Single output in slot 0 that holds the index of the bar with the highest high.
			get { return Outputs[0]; }
		}

		#endregion

		#region Input Parameters

		/// <summary>
		/// [get / set] Bars Back
		/// </summary>
		[InputParameter]
		[DisplayName("Bars Back")]
        [Description("Number of bars required to define a trend when a pattern requires a prevailing trend. A value of zero will disable trend requirement.")]
		public int BarsBack { get; set; }


		#endregion
	}
}
