using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.UserCode;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Shows the Daylines of the previous day
	/// </summary>
	[Description("Shows the Daylines of the previous day")]
	public class PriorDayOHLC : Indicator
	{
		#region Private vars
		/// <summary>Current day</summary>
		private DateTime CurrentDay;
		/// <summary>
		/// Running OHLC of the day in progress (Current*) and the completed previous day (Last*),
		/// used only in intraday mode.
		/// </summary>
		protected double CurrentOpen = 0;
		protected double CurrentHigh = 0;
		protected double CurrentLow = 0;
		protected double CurrentClose = 0;
		protected double LastOpen = 0;
		protected double LastHigh = 0;
		protected double LastLow = 0;
		protected double LastClose = 0;
		/// <summary>
		/// The Show flags' values: a prior-day value is written only for a shown line.
		/// </summary>
		private bool LineOpen = true;
		private bool LineHigh = true;
		private bool LineLow = true;
		private bool LineClose = true;
		public const CalcMode CalcModeDefault = CalcMode.Eod;
		private CalcMode _calcMode;
		/// <summary>
		/// Daily timeframe requested in EOD mode; calculateEod reads the previous daily bar from
		/// this series.
		/// </summary>
		private static readonly ITimeFrame DailyTF = ValbeZa.Plugins.TimeFrame.Day1;
		#endregion

		/// <summary>
		/// This method works as some sort of a constructor and is called before all streams for this indicator are defined.
		/// </summary>
		protected override void OnBarsRequirements()
		{
			// Only EOD mode needs the extra daily stream; intraday mode builds the prior-day
			// values from the chart's own bars.
			switch (CalculationMode)
			{
				case CalcMode.Eod:
					Add(DailyTF);
					break;
				case CalcMode.Intraday:
					// No individual timeframe will be added
					break;
			}
			
		}
		/// <summary>
		/// Step 1: Performs initial set up of this indicator (adding outputs, output description, name setup, etc.)
		/// Note: Analyis tab inputs are not yet available at this point. Use the OnStart() method to perform 
		/// series initialization and other operations that require access to the analysis tab's input values.
		/// </summary>
		protected override void OnInit()
		{
			//Plot the lines only when they should be shown
			if (ShowOpen)
			{
				// Outputs are added only when their Show flag is set; each line finds its own output by name.
				Add(new OutputDescriptor(Color.Orange, "PriorOpen"));
				OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(Color.Orange, 1);
			}
			if (ShowHigh)
			{
				Add(new OutputDescriptor(Color.Red, "PriorHigh"));
				OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(Color.Red, 1);
			}
			if (ShowLow)
			{
				Add(new OutputDescriptor(Color.Green, "PriorLow"));
				OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(Color.Green, 1);
			}
			if (ShowClose)
			{
				Add(new OutputDescriptor(Color.Blue, "PriorClose"));
				OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(Color.Blue, 1);
			}
			//Basic setup
			IsOverlay = true;
			//Inititally set the current day - so that the line is created at the right point of time
			switch (CalculationMode)
			{
				case CalcMode.Eod:
					// Seeds the day marker from the first bar so the first bar is not taken as a
					// day change.
					CurrentDay = Bars.GetTime(0).Date;
					break;
				case CalcMode.Intraday:
					CurrentDay = Bars.GetTime(0).Date;
					break;
			}
			
		}
		/// <summary>
		/// Step 3: This method is executed when the indicator is calculated (with live data or from the chart). 
		/// All indicator logic should be run from here.
		/// </summary>
		protected override void OnCalculate()
		{
			// No bars means nothing to read at index 0.
			if (Bars.Count < 1)
				return;
			switch (CalculationMode)
			{
				case CalcMode.Eod:
					calculateEod();
					break;
				case CalcMode.Intraday:
					calculateIntraday();
					break;
			}
		}

		private void calculateEod()
		{
			// Skips bars with no volume, leaving their prior-day values unset.
			if (Volume[0] == 0)
				return;

			// Index 1 on the daily series is the completed previous day, not the day in progress.
			if (LineClose) this.PriorClose[0] = MultiBars.GetBars(DailyTF)[1].Close;
			if (LineOpen) this.PriorOpen[0] = MultiBars.GetBars(DailyTF)[1].Open;
			if (LineHigh) this.PriorHigh[0] = MultiBars.GetBars(DailyTF)[1].High;
			if (LineLow) this.PriorLow[0] = MultiBars.GetBars(DailyTF)[1].Low;

			// Tracks the day change; in EOD mode the values come straight from the daily series,
			// so this only updates the marker.
			if (Time[0].Date != CurrentDay)
			{
				// Set new day
				CurrentDay = Time[0].Date;
			}

			// Calculate OHLC.
			if (LineOpen)
			{
				this.PriorOpen[0] = MultiBars.GetBars(DailyTF)[1].Open;
			}
			if (LineHigh)
			{
				this.PriorHigh[0] = MultiBars.GetBars(DailyTF)[1].High;
			}
			if (LineLow)
			{
				this.PriorLow[0] = MultiBars.GetBars(DailyTF)[1].Low;
			}
			if (LineClose)
			{
				this.PriorClose[0] = MultiBars.GetBars(DailyTF)[1].Close;
			}
		}

		private void calculateIntraday()
		{
			// On the first bar of a new day the finished day becomes the prior day and the running
			// values restart at zero. The day before the first loaded day stays 0.
			if (Time[0].Date != CurrentDay)
			{
				// Set new day
				CurrentDay = Time[0].Date;

				LastOpen = CurrentOpen;
				LastHigh = CurrentHigh;
				LastLow = CurrentLow;
				LastClose = CurrentClose;
				CurrentOpen = 0;
				CurrentHigh = 0;
				CurrentLow = 0;
				CurrentClose = 0;
			}

			// Calculate OHLC.
			if (CurrentOpen == 0)
			{
				CurrentOpen = Open[0];
				CurrentHigh = High[0];
				CurrentLow = Low[0];
			}

			if (High[0] > CurrentHigh)
				CurrentHigh = High[0];

			if (Low[0] < CurrentLow)
				CurrentLow = Low[0];

			// Close simply follows the latest bar, so at the day change it holds the last close of
			// that day.
			CurrentClose = Close[0];

			if (LineOpen)
			{
				// Values shown are always the finished previous day, never the day in progress.
				PriorOpen[0] = LastOpen;
			}
			if (LineHigh)
			{
				PriorHigh[0] = LastHigh;
			}
			if (LineLow)
			{
				PriorLow[0] = LastLow;
			}
			if (LineClose)
			{
				PriorClose[0] = LastClose;
			}
		}
		/// <summary>
		/// The output of the shown line of that name (a hidden line has none, so the later ones move up).
		/// </summary>
		private DataSeries Output(string name)
		{
			return Outputs[OutputDescriptors.ToList().FindIndex(d => d.Name == name)];
		}

		/// <summary>Open of Prior Day </summary>
		/// <value>Prior Day Open </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorOpen
		{
			get { return Output("PriorOpen"); }
		}
		/// <summary>High of Prior Day </summary>
		/// <value>Prior Day High </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorHigh
		{
			get { return Output("PriorHigh"); }
		}
		/// <summary>Low of Prior Day </summary>
		/// <value>Prior Day Low </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorLow
		{
			get { return Output("PriorLow"); }
		}


		/// <summary>Close of Prior Day </summary>
		/// <value>Prior Day Close </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorClose
		{
			get { return Output("PriorClose"); }
		}

		/// <summary> Draw open line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show open")]
		public bool ShowOpen { get { return LineOpen; } set { LineOpen = value; } }
		/// <summary> Draw high line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show high")]
		public bool ShowHigh { get { return LineHigh; } set { LineHigh = value; } }
		/// <summary> Draw low line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show low")]
		public bool ShowLow { get { return LineLow; } set { LineLow = value; } }
		/// <summary> Draw close line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show close")]
		public bool ShowClose { get { return LineClose; } set { LineClose = value; } }
		/// <summary> EOD or Intraday Calculation </summary>
		[Browsable(true)]
		[DisplayName("Calculation Mode")]
		[InputParameter]
		public CalcMode CalculationMode
		{
		    get { return _calcMode; }
		    set { _calcMode = value; }
		}

		[Browsable(false)]
        [XmlIgnore()]
		public override double UpperRange
		{
			get { return 0; }
		}
		[Browsable(false)]
        [XmlIgnore()]
		public override double MiddleRange
		{
			get { return 0; }
		}
		[Browsable(false)]
        [XmlIgnore()]
		public override double LowerRange
		{
			get { return 0; }
		}
		public override ConditionsFilter ConditionFilter
		{
			get { return ConditionsFilter.AddConstantLines | ConditionsFilter.AddLines | ConditionsFilter.AddNofilter; }
		}

		public enum CalcMode
		{
			[EnumDisplayName("Use Daily Bars")]
			Eod,
			[EnumDisplayName("Use Instraday Bars")]
			Intraday
		}
	}
}
