/*
 * Holds chart display options for time alerts (color, width, visibility, dash style) plus an
 * instrument list that XML stores as one comma-separated string of symbols. ToInstrumentString
 * builds that string and ParseInstruments turns it back into instruments through the core's
 * instrument manager.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Xml.Serialization;
    using System.Linq;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public sealed class TimeAlertChartOptionsParams
	{
		public static string InstrumentStringSeparator 
		{
			get {return ",";}
		}

		private Color? color;
		public Color? Color
		{
			get {return color;}

			set 
			{
				color = value;
			}
		}

		private int? width;
		public int? Width
		{
			get {return width;}

			set {width = value;}
		}

		private bool? isDisplayed;
		public bool? IsDisplayed
		{
			get {return isDisplayed;}
	
			set {isDisplayed = value;}
		}

		private DashStyle? dashStyle;
		public DashStyle? DashStyle
		{
			get {return dashStyle;}

			set {dashStyle = value;}
		}

		private IEnumerable<IInstrument> instruments;
		[XmlIgnore]
		public IEnumerable<IInstrument> Instruments 
		{
			get {return instruments;}

			set {instruments = value;}
		}

		public string InstrumentsString
		{
			get 
			{
				if (this.Instruments == null) 
				{
					return null;
				}

				return TimeAlertChartOptionsParams.ToInstrumentString(this.Instruments);
			}
			set
			{
				// Null or empty text clears the list; otherwise the symbols are resolved through
				// CoreInstanse.Current.
				if (string.IsNullOrEmpty(value))
				{
					this.Instruments = null;
				}
				else
				{
					this.Instruments = TimeAlertChartOptionsParams.ParseInstruments(value, CoreInstanse.Current);
				}
			}
		}

		public TimeAlertChartOptionsParams()
		{}

		/// <summary>
		/// Takes each value from an existing options object, which must not be null because every
		/// line dereferences it.
		/// </summary>
		public TimeAlertChartOptionsParams(ITimeAlertChartOptions options)
		{
			this.Color = options.Color;
			this.Instruments = options.Instruments;
			this.IsDisplayed = options.IsDisplayed;
			this.Width = options.Width;
			this.DashStyle = options.DashStyle;
		}

		public TimeAlertChartOptionsParams(string instruments, ICore core)
		{
			// Rejects null or empty text with ArgumentException before any parsing happens.
			if (string.IsNullOrEmpty(instruments))
			{
				throw new ArgumentException("should not be empty", "instruments");
			}

			this.InstrumentsString = instruments;
		}

		public static string ToInstrumentString(ITimeAlertChartOptions options)
		{
			return TimeAlertChartOptionsParams.ToInstrumentString(options.Instruments);
		}

		private static string ToInstrumentString(IEnumerable<IInstrument> instruments)
		{
			// Joins each instrument's Symbol with commas; a null sequence would throw here, which
			// is why the InstrumentsString getter checks for null first.
			return string.Join(TimeAlertChartOptionsParams.InstrumentStringSeparator, instruments.Select(x => x.Symbol).ToArray());
		}

		public static IEnumerable<IInstrument> ParseInstruments(string instruments, ICore core)
		{
			// Splits on commas, drops empty pieces, looks up each symbol and discards those for
			// which the manager returns null, e.g. "A,,B" with no instrument found for B yields a
			// one-item list holding A. ToList runs all lookups once, here, instead of on every
			// enumeration.
			return instruments.Split(new string[] { TimeAlertChartOptionsParams.InstrumentStringSeparator }, StringSplitOptions.RemoveEmptyEntries).Select(x => core.InstrumentManager.GetInstrument(x)).Where(x => x != null).ToList<IInstrument>();
		}
	}
}
