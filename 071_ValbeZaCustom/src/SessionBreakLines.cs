/*
 * Draws a vertical line, with an optional time or date label, at each change of calendar day. Each
 * OnCalculate rescans all loaded bars and appends a BreakMarker for every day change to
 * _breakIndices2. After each append, a cleanup pass drops holiday markers, trims the list to
 * _maxLines and adds a chart line for each marker that survives. OnPaint then draws a line and
 * label for every marker left in the list.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using System.Collections.Generic;
#endregion
namespace ValbeZa.Custom
{
	/// <summary>
	/// Version: 0.1
	/// DayBreakLines
	/// </summary>
	[Description("Shows SessionBreakLines and taking account of weekends.")]
	public class SessionBreakLines : Indicator
	{
		private Color	LineColor_;
		private System.Drawing.Drawing2D.DashStyle	LineStyle_;
		private int bufLineWidth ;
		
		/// <summary>
		/// Cap on the number of kept markers. OnInit sets it to 3, and a value of 0 or less turns
		/// the cap off in the cleanup pass.
		/// </summary>
		private int  _maxLines;
		
		private readonly List<BreakMarker> _breakIndices2 = new List<BreakMarker>();
		/// <summary>
		/// Age threshold in bars: a break counts only when it lies at least this many bars behind
		/// ProcessingBarIndex. A negative value stops OnCalculate from adding any marker.
		/// </summary>
		private int _minMaturity;
		
		private Font _font;
		private SolidBrush _brushDayBreak;
		
		
		[InputParameter]
		[Description("Exclude or include weekend-sessions.")]
		[DisplayName("Include Weekends")]
		public bool IncludeWeekends
		{ get { return _includeWeekends; }

			set { _includeWeekends = value; }
		}
		private bool _includeWeekends = true;

		[InputParameter]
		[DisplayName("Show Time marker")]
		[Description("Show market in Time scale.")]
		public bool ShowTimeMarker
		{ get { return _showTimeMarker; }

			set { _showTimeMarker = value; }
		}
		private bool _showTimeMarker = true;
		
		[Browsable(false)]
		public string ColorSerializeColor { get {
			return SerializableColor.ToString(LineColor_);


		}

			set {
			LineColor_ = SerializableColor.FromString(value);
		} }
			
		[XmlIgnore]
		[InputParameter]
		[Description("Color of DayBreakLines.")]
		[DisplayName("LineColor")]
		public Color LineColor
		{
			get
			{
				return LineColor_;
			}
			set
			{
				LineColor_ = value;
			}
		}

		
		[InputParameter]

		[Description("Style of DayBreakLines.")]
		[DisplayName("LineStyle")]
		public DashStyle LineStyle
		{
			get
			{
				return LineStyle_;
			}
			set
			{
				LineStyle_ = value;
			}
		}

		[InputParameter]

		[Description("Width of DayBreakLines.")]
		[DisplayName("Width")]
		public int LineWidth
		{
			get
			{
				return bufLineWidth;
			}
			set
			{
				bufLineWidth = value;
			}
		}
		
		
		protected override void OnInit()
		{
			_maxLines = 3;
			
			//bereits bestehende Day-Breaks löschen
			this.RemoveChartDrawings();
			
		}

		protected override void OnDispose()
        {
            if (_font != null)
                _font.Dispose();

            if (_brushDayBreak != null)
                _brushDayBreak.Dispose();
        }

		protected override void OnCalculate()
		{
				for(int i = 1; i < this.Bars.Count; i++)
				{			
					
				
					// Loop runs from 1 to the last bar, so each step compares a bar with the one
					// just before it, and a break is counted wherever the calendar day differs
					// between the two.
					DateTime CurTime = this.Bars.GetTime(i);
					DateTime OldTime = this.Bars.GetTime(i-1);
					
						// Only day-of-month numbers are compared: bars on the 4th and the 5th
						// differ, but bars on the 5th of one month and the 5th of the next do not.
						bool isBreak = CurTime.Day  != OldTime.Day;

						if (isBreak ) 						
						{
							if (_minMaturity >= 0 && ProcessingBarIndex - i >= _minMaturity)
							{
							 updateOrBreakStructureAndRemoveInvalidElements(CurTime, OldTime);
							}
						}	
			}
		}
		
		/// <summary>
		/// With IncludeWeekends on, even holiday breaks are appended. The cleanup then removes
		/// those falling on weekday holidays, while weekend breaks stay because IsHoliday returns
		/// false for them.
		/// </summary>
		private void updateOrBreakStructureAndRemoveInvalidElements(DateTime pCurTime, DateTime pOldTime) {
				// With IncludeWeekends off, a break into a Saturday or Sunday session (or a holiday) gets no marker.
				if (IncludeWeekends == true || !IsHoliday(pCurTime))
				{
					//unabhängig von weekends Marker setzen
					//nur marker mit aktueller zeit
					BreakMarker marker = default(BreakMarker);
					marker.Time = pCurTime;
					_breakIndices2.Add(marker);
				}
				
				//aufräumen
				removeComplicateandNonConditionElements();					 
		}
		
		/// <summary>
		/// Weekend sessions follow "Include Weekends"; other days follow the holiday calendar.
		/// </summary>
		private bool IsHoliday(DateTime time)
		{
			if (time.DayOfWeek == DayOfWeek.Saturday || time.DayOfWeek == DayOfWeek.Sunday)
				return !IncludeWeekends;
			return HolidayManager.IsHoliday(time);
		}

		private void removeComplicateandNonConditionElements() {
	
					//nur regelkonforme elemnte big zur anzahl behalten
					for (int xx = _breakIndices2.Count-1; xx >= 0; xx--)
					{
						BreakMarker marker = _breakIndices2[xx];
						int zCurIdx = Bars.GetBarIndex(marker.Time);
						// The marker's bar is looked up twice, by raw time and by time fitted to
						// the time frame. The maturity test drops it only when both indices are
						// too recent.
						int zCurIdx2 = Bars.GetBarIndex(Bars.FitDateTimeToTimeFrame(marker.Time));

						//wenn in black-liste enhalten löschen	
					if ((_breakIndices2.Count > _maxLines && this._maxLines > 0)
					
                        || IsHoliday(marker.Time) )
					{
						// Walking from the end trims the newest markers first: four markers with a
						// cap of 3 lose the fourth, and then the count test fails. List.Remove
						// drops the first equal marker, which is an earlier copy when a day was
						// appended twice.
						_breakIndices2.Remove(marker);
					} 
					else if ( IsHoliday(marker.Time) )
					{
					  	_breakIndices2.Remove(marker);
					}
					
					else if (_minMaturity >= 0 &&  (ProcessingBarIndex - zCurIdx < _minMaturity && ProcessingBarIndex - zCurIdx2 < _minMaturity) )
					{
						//	trading day an dem index muß kleier sein wie minMaturity
					  	_breakIndices2.Remove(marker);
					}
					else
					{
								// The tag is built from the fitted bar index, so the same bar
								// yields the same tag on every pass.
								AddChartVerticalLine("SessionBreak" + zCurIdx2, Bars.GetTime(zCurIdx2), LineColor, LineStyle, LineWidth);
					}
				}			
		}
		

        #region Paint Methods
        public override string ToString()
        {
            return "SessionBreakLines";
        }

        public override void OnPaint(Graphics g, Rectangle r, double min, double max)
		{
			if (this.Bars != null && this.Bars.Count > 0)
			{
				// The font and brush are made once on first paint and freed in OnDispose, so the
				// label brush keeps the LineColor of that first paint. The pen is rebuilt on every
				// paint.
				if (_font == null)
					_font = new Font("Arial", 6);

				if (_brushDayBreak == null)
					_brushDayBreak = new SolidBrush(LineColor);

			    Font font = _font;
			    int vYPos = r.Top;
			    
			       if (ShowTimeMarker == true  )
			       {
			       	vYPos = vYPos + (int)font.GetHeight(g);    
			       }
			   
				Pen penDayBreak = new Pen(LineColor ,LineWidth );
				penDayBreak.DashStyle = LineStyle;
				
				//darstellung anpassen bei neuem input.
			for (int i= 0 ; i< _breakIndices2.Count;++i)			
			{
				BreakMarker zCur = _breakIndices2[i];
			
					int idx = this.Bars.GetBarIndex(zCur.Time);
					
					if (idx <0)
					{//das löchen ist nur allerletztr noftlösungun einzig und allein um den spezielll FAll in "UpdateOrBreak" zu lösen.
					_breakIndices2.Remove(zCur);
					continue;
					}
					
					if (this.Bars.Count > idx)
					{
					int x = Chart.GetXByBarIdx(idx); 
					// The label is drawn from the previous bar's x (0 for the first bar), so its
					// text begins left of the break line.
					int xPrev = (idx > 0) ? Chart.GetXByBarIdx(idx - 1) : 0;
					
					g.DrawLine(penDayBreak,x,r.Top,x,r.Bottom);	
					
					    if (ShowTimeMarker == true  )
					    {
					      string timeformat = "HH:mm";
							if(this.Bars.TimeFrame.Periodicity == DatafeedHistoryPeriodicity.Day || this.Bars.TimeFrame.Periodicity == DatafeedHistoryPeriodicity.Hour)
								timeformat = "MM.dd.yyyy";	
					    	
					    	    g.DrawString (this.Bars.GetTime(idx).ToString(timeformat),font,_brushDayBreak  , xPrev, vYPos);
					    }
				}
					
			}
			
			penDayBreak.Dispose();

			}
		}
		#endregion

		/// <summary>
		/// Removals compare markers by value. Label is never assigned in this class, so markers
		/// with equal Time are equal.
		/// </summary>
		private struct BreakMarker
		{
			public DateTime Time;
			public string Label;
		}
	}
}
