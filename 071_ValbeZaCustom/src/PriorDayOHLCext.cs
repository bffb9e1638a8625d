using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.UserCode;
using ValbeZa.Custom;
namespace ValbeZa.Custom
{
	/// <summary>
	/// Shows the Daylines of the previous day
	/// </summary>
	[Description("Shows the Daylines of the previous day")]
	public class PriorDayOHLCext : Indicator
	{
		#region Private Vars
		protected double CurrentOpen = 0;
		protected double CurrentHigh = 0;
		protected double CurrentLow = 0;
		protected double CurrentClose = 0;
		protected double LastOpen = 0;
		protected double LastHigh = 0;
		protected double LastLow = 0;
		protected double LastClose = 0;
		private bool LineOpen = true;
		private bool LineHigh = true;
		private bool LineLow = true;
		private bool LineClose = true;
		#endregion
		/// <summary>
		/// Step 1: Performs initial set up of this indicator (adding outputs, output description, name setup, etc.)
		/// Please note: Analyis tab inputs are not yet available at this point. Use the OnStart() method to perform 
		/// series initialization and other operations that require access to the analysis tab's input values.
		/// </summary>
		protected override void OnInit()
		{
			//Plot the lines only when they should be shown
			if (ShowOpen)
			{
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
		}

		protected override void OnStart()
		{
		}
		/// <summary>
		/// Step 3: This method is executed when the indicator is calculated (with live data or from the chart). 
		/// All indicator logic should be run from here.
		/// </summary>
		protected override void OnCalculate()
		{
			// Without bars, there is no latest value to read.
			if (Bars.Count < 1) return;

			// The prior day's bars stand before the first bar of this bar's day; without IncludeWeekend, weekend bars
			// count to the Friday before them.
			int first = DayStart(ProcessingBarIndex);
			if (first == 0) return;
			int priorFirst = DayStart(first - 1);
			LastOpen = Bars.GetOpen(priorFirst);
			LastHigh = Bars.GetHigh(priorFirst);
			LastLow = Bars.GetLow(priorFirst);
			for (int i = priorFirst + 1; i < first; i++)
			{
				LastHigh = Math.Max(LastHigh, Bars.GetHigh(i));
				LastLow = Math.Min(LastLow, Bars.GetLow(i));
			}
			LastClose = Bars.GetClose(first - 1);
			if (ShowClose) this.PriorClose[0] = LastClose;
			if (ShowOpen) this.PriorOpen[0] = LastOpen;
			if (ShowHigh) this.PriorHigh[0] = LastHigh;
			if (ShowLow) this.PriorLow[0] = LastLow;
		}

		/// <summary>
		/// The output of the shown line of that name (a hidden line has none, so the later ones move up).
		/// </summary>
		private DataSeries Output(string name)
		{
			return Outputs[OutputDescriptors.ToList().FindIndex(d => d.Name == name)];
		}

		/// <summary>
		/// The index of the first bar of the day of bar index.
		/// </summary>
		private int DayStart(int index)
		{
			while (index > 0 && (Bars.GetTime(index).Date == Bars.GetTime(index - 1).Date || (!IncludeWeekend && IsWeekend(Bars.GetTime(index)))))
				index--;
			return index;
		}

		private static bool IsWeekend(DateTime time)
		{
			return time.DayOfWeek == DayOfWeek.Saturday || time.DayOfWeek == DayOfWeek.Sunday;
		}

		/// <summary>Open of Prior Bar </summary>
		/// <value>Prior Bar Open </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorOpen
		{
			get { return Output("PriorOpen"); }
		}
		/// <summary>High of Prior Bar </summary>
		/// <value>Prior Bar High </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorHigh
		{
			get { return Output("PriorHigh"); }
		}
		/// <summary>Low of Prior Bar </summary>
		/// <value>Prior Bar Low </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorLow
		{
			get { return Output("PriorLow"); }
		}


		/// <summary>Close of Prior Bar </summary>
		/// <value>Prior Bar Close </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries PriorClose
		{
			get { return Output("PriorClose"); }
		}

		/// <summary> Draw open line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show Open")]
		public bool ShowOpen { get { return LineOpen; } set { LineOpen = value; } }
		/// <summary> Draw high line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show High")]
		public bool ShowHigh { get { return LineHigh; } set { LineHigh = value; } }
		/// <summary> Draw low line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show Low")]
		public bool ShowLow { get { return LineLow; } set { LineLow = value; } }
		/// <summary> Draw close line on Chart </summary>
		[Browsable(true)]
		[DisplayName("Show Close")]
		public bool ShowClose { get { return LineClose; } set { LineClose = value; } }
		/// <summary> Include weekend bars </summary>
		[Browsable(true)]
		[Category("Parameters")]
		[DisplayName("Include Weekend")]
		public bool IncludeWeekend { get; set; }
	}
}
