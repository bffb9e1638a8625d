/*
 * Draws one moving average of the close for every period from LowMA to HighMA in steps of Step,
 * each line in its own hue. OnInit adds one output per period, and OnCalculate walks the same
 * periods in the same order, so the output index counted in OnCalculate matches the line added for
 * that period. OnStart creates an instance of the chosen average type, and its class name then
 * selects which average every line computes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
	/// <summary>
	/// Displays a great range of different moving averages (SMA, EMA, HMA or WMA) in predefined steps. 
	/// You can set the starting and ending period and the steps in which the period should be incremented. 
	/// In phases of large movements, the rainbow will be wide spread, in phases of sideway-markets the rainbow will be tightened. 
	/// </summary>
	[Description("Displays a great range of different moving averages (SMA, EMA, HMA or WMA) in predefined steps. You can set the starting and ending period and the steps in which the period should be incremented. In phases of large movements, the rainbow will be wide spread, in phases of sideway-markets the rainbow will be tightened. ")]
	public partial class Rainbow : Indicator
	{
		private rainbowMATypeEnum _MAType = rainbowMATypeEnum.SMA;
		private int _LowMA = 10;
		private int _HighMA = 100;
		private int _Step = 10; 
		private int _Opacity = 255; 
		private double _Luminescence = 0.7;
		private double _Saturation = 1;
		//inst
		private int _counter; 
		private Indicator indicator;
		private object[] parameters;

		#region Methods

		protected override void OnInit()
		{
			double rainbowGreen = 0;
			// Step must be positive for this loop to end; with LowMA 10, HighMA 100 and Step 10 it
			// adds ten lines, for periods 10, 20 and so on up to 100.
			for (int i = this.LowMA; i <= this.HighMA; i += Step)
			{
				// The hue advances by 0.05 per line, so ten lines run from hue 0 to 0.45, from red
				// toward cyan.
				Color colb = HLtoRGB(rainbowGreen, Luminescence);
				if (this.MAType == rainbowMATypeEnum.SMA)
				{
					// The descriptor colour carries half the Opacity as alpha; the line's pen is
					// then replaced by one in the hue colour.
					Add(new OutputDescriptor(System.Drawing.Color.FromArgb(this.Opacity/2, 254, 75, 244), "SMA " + i));
					OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(colb, 1);

				}

				if (this.MAType == rainbowMATypeEnum.EMA)
				{
					Add(new OutputDescriptor(System.Drawing.Color.FromArgb(this.Opacity/2, 2, 244, 198), "EMA " + i));
					OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(colb, 1);
				}

				if (this.MAType == rainbowMATypeEnum.HMA)
				{
					Add(new OutputDescriptor(System.Drawing.Color.FromArgb(this.Opacity/2, 254, 53, 50), "HMA " + i));
					OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(colb, 1);
				}

				if (this.MAType == rainbowMATypeEnum.WMA)
				{
					Add(new OutputDescriptor(System.Drawing.Color.FromArgb(this.Opacity/2, 254, 252, 30), "WMA " + i));
					OutputDescriptors[OutputDescriptors.Count - 1].Pen = new Pen(colb, 1);
				}
				rainbowGreen += 0.05;
				if (rainbowGreen >= 255) { rainbowGreen = 0; }
			}
			this.IsOverlay = true;
		}

		protected override void OnStart()
		{
			// Only the type of this instance is used later, to pick the average in OnCalculate.
			if (this.MAType == rainbowMATypeEnum.SMA) indicator = new SMA();
			if (this.MAType == rainbowMATypeEnum.EMA) indicator = new EMA();
			if (this.MAType == rainbowMATypeEnum.HMA) indicator = new HMA();
			if (this.MAType == rainbowMATypeEnum.WMA) indicator = new WMA();
		}

		/// <summary>
		/// The fully saturated colour of the given hue (0 to 1 around the colour wheel) at the
		/// given luminance (0 black, 0.5 pure, 1 white).
		/// </summary>
		private static Color HLtoRGB(double hue, double luminance)
		{
			// Chroma peaks at 1 for luminance 0.5 and falls to 0 at luminance 0 and 1; with the
			// default 0.7 it is 0.6.
			double chroma = (1 - Math.Abs(2 * luminance - 1));
			// Only the fractional part of the hue counts, so hue 1.05 gives the same colour as
			// 0.05; h then falls in one of six sectors between 0 and 6.
			double h = (hue - Math.Floor(hue)) * 6;
			double x = chroma * (1 - Math.Abs(h % 2 - 1));
			double r = 0, g = 0, b = 0;
			if (h < 1) { r = chroma; g = x; }
			else if (h < 2) { r = x; g = chroma; }
			else if (h < 3) { g = chroma; b = x; }
			else if (h < 4) { g = x; b = chroma; }
			else if (h < 5) { r = x; b = chroma; }
			else { r = chroma; b = x; }
			// Worked example at luminance 0.7: m = 0.4, and hue 0.05 gives h = 0.3 and x = 0.18,
			// so red is (0.6 + 0.4) * 255 = 255, green 0.58 * 255 = 148 and blue 102.
			double m = luminance - chroma / 2;
			// Luminance outside 0 to 1 makes components outside 0 to 255, which Color.FromArgb
			// rejects with an exception.
			return Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
		}

		protected override void OnCalculate()
		{
			// Nothing is written while the bar series holds fewer bars than the longest period.
			if (Bars.Count < this.HighMA) return;

			// This is reset on each call so the first period writes to Outputs[0] and the next to
			// Outputs[1], matching the order in which OnInit added them.
			_counter = 0;
			for (int i = this.LowMA; i <= this.HighMA; i += Step)
			{
				parameters = new object[] { Close, i };

				// The class name of the instance made in OnStart picks which built-in average of
				// the close is computed for period i.
				switch(indicator.GetType().Name)
				{
					case "SMA":
						Outputs[_counter][0] = this.SMA(Close, i)[0];
						break;
					case "EMA":
						Outputs[_counter][0] = this.EMA(Close, i)[0];
						break;
					case "HMA":
						Outputs[_counter][0] = this.HMA(Close, i)[0];
						break;
					case "WMA":
						Outputs[_counter][0] = this.WMA(Close, i)[0];
						break;
				}
				_counter = _counter + 1; 
			}
		}

		[InputParameter]
		[Description("Type of Moving Average")]
		[DisplayName("1 MA Type")]
		public rainbowMATypeEnum MAType
		{
		    get { return _MAType; }
		    set { _MAType = value; }
		}

		[InputParameter]
		[Description("Period of the lowest (fastest) MA")]
		[DisplayName("2 Low MA Period")]
		public int LowMA
		{
		    get { return _LowMA; }
		    set { _LowMA = value; }
		}

		[InputParameter]
		[DisplayName("3 High MA Period")]
		[Description("Period of the highest (slowest) MA")]
		public int HighMA
		{
		    get { return _HighMA; }
		    set { _HighMA = value; }
		}

		[InputParameter]
		[Description("Step of MA Periods")]
		[DisplayName("4 Step")]
		public int Step
		{
		    get { return _Step; }
		    set { _Step = value; }
		}

		[Description("Lines Opacity, values from 0 to 255 (0 = transparent) ")]
		[DisplayName("1 Opacity")]
		[Category("Visual Parameters")]
		public int Opacity
		{
		    get { return _Opacity; }
		    set { _Opacity = value; }
		}

		[Description("Lines Luminescence, values from 0 to 1")]
		[DisplayName("2 Luminescence")]
		[Category("Visual Parameters")]
		public double Luminescence
		{
		    get { return _Luminescence; }
		    set { _Luminescence = value; }
		}

		[DisplayName("3 Saturation")]
		[Description("Lines Saturation, values from 0 to 1")]
		[Category("Visual Parameters")]
		public double Saturation
		{
		    get { return _Saturation; }
		    set { _Saturation = value; }
		}
		#endregion

	}
}
