using System;
using System.Collections;
using System.Windows.Forms;

using DRASALIA.Tags;

namespace DRASALIA
{
	public partial class DataChart : Taggable, IChartPanelObject
	{
#region Element parameters fields

		public DateTime PartialBarTime;

		public  ArrayList   data = null; // List of TickBar objects.
		public	long		_period;

		public DataChart Conforms;
		public DataChart instanceOf;

		public bool IsIntraday;
		public bool IsNonTimeBasedData;

		private int _startIndex;

		private int _endIndex;

		private int _barWidth;

		private int _barSpace;

		public PeriodCalibratorDelegate PeriodCalibrator;
		public ReversalPeriodCalibratorDelegate RevPeriodCalibrator;

		private bool HandleInvisibleBarsFlag;

		public CandleChannel ExtractChannel;
		public DataChartBehavior Behavior;

#endregion

		/// <summary>
		/// Create DataChart object
		/// </summary>
		public DataChart()
		{
			data = new ArrayList();
		}

		/// <summary>
		/// Create DataChart object
		/// </summary>
		/// <param name="arrayData">TickBar items array</param>
		public DataChart(ArrayList arrayData)
		{
			data = new ArrayList(arrayData);
		}

		public DataChart(DataChart source)
			: this(source, source.ExtractChannel)
		{
		}

		public DataChart(DataChart source, CandleChannel extractChannel)
		{
			// Copies settings and a shallow copy of the bar list; the TickBar objects themselves
			// are shared with the source.
			PeriodCalibrator = source.PeriodCalibrator;
			RevPeriodCalibrator = source.RevPeriodCalibrator;
			PartialBarTime = source.PartialBarTime;
			data = new ArrayList(source.data);
			_period = source._period;
			Conforms = source.Conforms;
			IsIntraday = source.IsIntraday;
			IsNonTimeBasedData = source.IsNonTimeBasedData;
			ExtractChannel = extractChannel;
			_startIndex = source._startIndex;
			_endIndex = source._endIndex;
			_barSpace = source._barSpace;
			_barWidth = source._barWidth;
			Behavior = source.Behavior;

		}

		public Type ObjectType
		{
			get
			{
				return typeof(DataChart);
			}
		}

		public int Count
		{
			get
			{
				return data.Count;
			}
		}


		/// <summary>
		///  Period of Bar
		/// </summary>
		public long Period
		{
			get
			{
				return _period;
			}
			set
			{
				_period = value;
			}
		}

		/// <summary>
		/// Index (1-based) of first visible data bar
		/// </summary>
		public int StartIndex
		{
			get
			{
				return _startIndex;
			}
			set
			{
				_startIndex = value;
			}
		}


		/// <summary>
		/// Index (1-based) of last visible data bar
		/// </summary>
		public int EndIndex
		{
			get
			{
				return _endIndex;
			}
			set
			{
				_endIndex = value;
			}
		}

		/// <summary>
		/// Bar width
		/// </summary>
		public int BarSpace
		{
			get
			{
				return _barSpace;
			}
			set
			{
				_barSpace = value;
			}
		}

		/// <summary>
		/// Every bar/candle width
		/// </summary>
		public int BarWidth
		{
			get
			{
				return _barWidth;
			}
			set
			{
				_barWidth = value;
			}
		}

		private double PriceTransform(double a, bool inverted, int candleCount)
		{
			return !inverted ? this.Behavior.PriceTransform(a, candleCount) + this.Behavior.GetPriceItemOffset(candleCount) : this.Behavior.PriceInvertedTransform(a, candleCount) + this.Behavior.GetPriceItemOffset(candleCount);
		}

		public static bool Conforming(DataChart target, DataChart template)
		{
			if (target == template)
				return true;

			// Charts conform when period, intraday and non-time-based flags all match, or when
			// they are the same instance.
			return target.Period == template.Period && target.IsIntraday == template.IsIntraday && target.IsNonTimeBasedData == template.IsNonTimeBasedData;
		}

		///<summary>
		/// Add bar
		///</summary>
		///<param name="bar">TickBar to add</param>
		public int Add(TickBar bar)
		{
			// Invisible bars are dropped with a return of -1 instead of an index. Indicator tags
			// up the instance chain are told about the bar before it is stored.
			if (HandleInvisibleBarsFlag)
			{
				if (this.IsInvisibleBarsProcessing && this.FilterAndSangThem.Invisible(bar))
					return -1;
				Taggable[] arr = TraverseInstanceOf(this);
				for (int index = 0; index < arr.Length; ++index)
				{
					if (arr[index] != null)
					{
						IndicatorTag tagsItem = arr[index].GetTag<IndicatorTag>();
						if (tagsItem != null && tagsItem.Options.ShowInvisibleData == false)
							tagsItem.ProcessInvisibleBar(bar);
					}
				}
			}

			return data.Add(bar);
		}

		public void EditLast(TickBar bar)
		{
			if (this.data.Count == 0)
				return;
			this.data[data.Count - 1] = bar;
		}

		public void TagItems(int start, int count, object tag)
		{
			// Get is used, so tagging bar 0 while a partial bar is open sets the tag on a clone
			// and the stored bar stays untagged.
			for (int i=start; i<start+count; i++)
				Get(i).TagObject = tag;
		}

		public void TagDates(DateTime startDate, DateTime endDate, object tag)
		{
			double rec = FindRecByDate(startDate);
			if (double.IsNaN(rec))
				return;
			int ri = (int)Math.Floor(rec);

			rec = FindRecByDate(endDate);
			if (double.IsNaN(rec))
				return;
			// The start is floored and the end ceiled, so fractional positions still cover every
			// bar they touch. The end bar itself is not tagged, because the count is rj-ri.
			int rj = (int)Math.Ceiling(rec);

			TagItems(ri, rj-ri, tag);
		}

		/// <summary>
		/// Truncate bar list by at specified index
		/// </summary>
		public void Truncate(int r)
		{
			// r must be between 0 and Count, otherwise RemoveRange throws.
			data.RemoveRange(r, data.Count - r);
		}

		/// <summary>
		/// Remove bars before specified index
		/// </summary>
		public void Trim(int r)
		{
			data.RemoveRange(0,r);
		}

		/// <summary>
		/// Clear bar list
		/// </summary>
		public void Clear()
		{
			data.Clear();
		}

		public TickBar GetByCol(int c)
		{
			// Unlike Get, an out-of-range column gives null instead of throwing.
			return c < 0 || c > this.data.Count - 1 ? null : (TickBar)this.data[c];
		}

		public int GetColCount()
		{
			return this.data.Count;
		}

		public DateTime GetDateByCol(int c)
		{
			return this.GetByCol(c).DT;
		}

		public TickBar Get(int r)
		{
			// Bar 0 is handed out as a clone carrying PartialBarTime, so the stored bar keeps its
			// own DT.
			if (r==0 && PartialBarTime > DateTime.MinValue)
            {
				var t=TickBar.Clone((TickBar)data[r]);
				t.DT=PartialBarTime;
				return t;
            }
			return (TickBar)data[r];
		}

		public TickBar Get(DateTime dt)
		{
			double rec = FindRecByDate(dt);
			if (double.IsNaN(rec))
				return null;
			int i = (int)Math.Floor(rec);

			return Get(i);
		}


		public int GetCount()
		{
			return data.Count;
		}

		public DateTime GetDate(int r)
		{
			return r==0 && PartialBarTime > DateTime.MinValue ? PartialBarTime : ((TickBar)data[r]).DT;
		}

		public double GetDateTicks(int r)
		{
			if (r==0 && PartialBarTime > DateTime.MinValue)
				return PartialBarTime.Ticks;
			return ((TickBar)data[r]).DT.Ticks;
		}

		///<summary>
		/// Get tick value of the bar according to the chart tag settings
		///</summary>
		///<param name="bar"></param>
		///<returns></returns>
		public double GetTickValue(TickBar bar)
		{
			if (bar==null)
				return 0.0;

			double value;
			DataChartTag chartTag = GetTag<DataChartTag>();

			if (chartTag!=null)
			{
				if (chartTag.VisibleDataOnly)
					value=bar.Data * Math.Abs(TargetBar.Volume(bar));
				else
					value=TargetBar.Volume(bar);

				if(chartTag.NormalizeVolume)
					value = value / (chartTag.VolumeNormalizationRatio!=0?chartTag.VolumeNormalizationRatio:1);
			}
			else
				value=0.0;


			return value;
		}

		public bool IsInvisibleBarsProcessing
		{
			get { 
				return this.Behavior is DataChartBehavior.Auxiliary && ((DataChartBehavior.Auxiliary)this.Behavior).IsInvisibleBarsProcessing; 
			}
			set { 
				var beh = Behavior as DataChartBehavior.Auxiliary;
				if (beh==null)
					return;
				beh.IsInvisibleBarsProcessing=value; 
			}
		}

		public DateTime FindDateByRec (double rec)
		{
		    // Rounds to the nearest bar, so 2.5 maps to bar 3 and 2.49 to bar 2. Indices past
		    // either end are clamped.
		    int i = (int)Math.Floor(rec + 0.5);

		    if (data.Count == 0)
		        return new DateTime(0);

            if (i <= 0)
		        return Get(0).DT;

		    // The last bar and anything beyond it report GetLastTimestamp, which moves ahead of
		    // the last bar's DT while a partial bar is open.
		    if (i >= data.Count - 1)
		         return GetLastTimestamp();
		   
            return Get(i).DT;
		}

		/// <summary>
		/// Find bar index value by date/time value
		/// </summary>
		/// <param name="date">Date time value</param>
		/// <returns>Position index of bar cooresponding to passed date value or Double.NaN if no bar found</returns>
		public double FindRecByDate (DateTime date)
		{
			int left = 0;
			int right = data.Count - 1;
			int mid;

			DateTime mt;

			// Dates outside the first and last timestamps, or an empty list, give NaN rather than
			// a clamped index. The last timestamp can run past the last bar when PartialBarTime is
			// set.
			if (data.Count == 0 || date < GetFirstTimestamp() || date > GetLastTimestamp())
				return Double.NaN;

			while(left <= right)
			{
				// Bars must be sorted by DT ascending for this binary search to find exact
				// matches.
				mid = (left+right) >> 1;

				mt = ((TickBar)data[mid]).DT;

				if (date < mt)
				{
					right = mid - 1;
					continue; 
				}

				if (date > mt)
				{
					left = mid + 1;
					continue;
				}
				if (date == mt)
					return mid;
			}

		// nothing, check neighbors
			int l = Math.Min(right, data.Count - 1 - 1); // Neighbor bar index
			DateTime ltime = ((TickBar)data[l+1]).DT;
			DateTime ntime = ((TickBar)data[l]).DT; // assuming at least two bars exists in data
			// Between two exact bar times the search falls through to this interpolation, which
			// uses the two bars around the date, or the last two bars past the end. With bars at 10:00 and 11:00,
			// index 4 and 5, a date of 10:30 gives 4 + 0.5 + 0.5 = 5.0. Fewer than two bars throws
			// here.
			return l + (double)Math.Max(0, (date-ntime).Ticks)/(double)(ltime-ntime).Ticks + 0.5;
		}

		/// <summary>
		/// Get item projection tag value of the item as double
		/// </summary>
		/// <param name="r">Index of item on chart</param>
		/// <returns>Double value that contains projection value of item, or Double.NaN if index is out of range</returns>
		public double GetItemProjectionTag(int r)
		{
			double time;

			if(r<0 || r>this.Count-1)
				return Double.NaN;

			ProjectionTag projection = GetTag<ProjectionTag>();

			if (projection==null) // No projection tag
				return (double)r;
			// The tick value is scaled by the ratio of the projection period to this chart's
			// period, then divided by ProjectionValue. With r = 3, tick value 10, periods 60 over
			// 60 and ProjectionValue 5, the result is 3 + 10 / 5 = 5.
			time = this.GetTickValue(Get(r)) * projection.Period / Period;

			if (projection.ProjectionValue==0) // No projection tag
				return (double)r;

			return r +	time / projection.ProjectionValue;
		}

		/// <summary>
		/// Project rec using the projection tag of this chart
		/// </summary>
		/// <param name="r">Index of item</param>
		/// <param name="invert">Inverse projection</param>
		/// <returns>Double value that contains projection value of item, or Double.NaN if no projection</returns>
		public double ProjectionRecCol(double r, bool invert)
		{
			ProjectionTag projection;
			double time;
			int ir;


			if(r<0 || r>this.data.Count-1)
				return Double.NaN;
			projection = GetTag<ProjectionTag>();

			if (projection==null || projection.ProjectionValue==0)
				return r;

			ir = (int)Math.Floor(r);

			// An inverse projection of a whole index adds no offset, so integer positions map back
			// to themselves. The period ratio here is the reverse of the one in
			// GetItemProjectionTag.
			time = (invert && ir==r)? 0 : GetTickValue(Get(ir)) * Period/projection.Period;

			return ir +	time / projection.ProjectionValue;
		}

		#region IChartPanelObject Members

		/// <summary>
		/// Paint chart
		/// </summary>
		/// <param name="pnl">Parent chart panel</param>
		/// <param name="e">Parameters of paint event</param>
		public virtual void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			(Behavior ?? DataChartBehavior.Default).Paint(this, pnl, e);
		}

		/// <summary>
		/// Test if mouse poinset at this chart
		/// </summary>
		/// <param name="spnl">Chart panel source of mouse event</param>
		/// <param name="dpnl">Destination chart panel</param>
		/// <param name="x">X coordinate of mouse poinset</param>
		/// <param name="y">Y coordinate of mouse poinset</param>
		/// <param name="mop">Current mouse operation mode</param>
		/// <returns>True if mouse poinset inside any part of chart</returns>
		public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return false;
		}

		public void OnSelect(bool selected, ChartPanel pnl)
		{
			PanelTag panelTag = GetTag<PanelTag>();

			// The back colour stays as it is only when all three static flags are set.
			if (panelTag == null || (panelTag.StaticBackColors && panelTag.StaticBackColorSelected && panelTag.StaticBackColorDeselected))
				return;

			panelTag.BackColor = selected ? panelTag.BackColorSelected : panelTag.BackColorDeselected;

			panelTag.Update();
			if (pnl != null)
				pnl.Refresh();
		}

		/// <summary>
		/// Columns of the visible bars, and the highest and lowest of their prices.
		/// </summary>
		public virtual ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			if (data.Count == 0 || pnl == null || pnl.master == null)
				return new ProjectionRectangle (0.0, 0.0, 0.0, 0.0);
			ProjectionX px = pnl.master.Projection;
			int first = Math.Max(0, (int)Math.Floor(px.StartViewCol));
			int last = Math.Min(data.Count - 1, (int)Math.Ceiling(px.StartViewCol + px.ShowCols));
			double high = double.MinValue, low = double.MaxValue;
			for (int c = first; c <= last; c++)
			{
				TickBar bar = (TickBar)data[c];
				CandleBar candle = bar as CandleBar;
				// A plot's columns without a value (NaN) are gaps in its line and take no part in the scale.
				if (candle == null && double.IsNaN(bar.Value))
					continue;
				high = Math.Max(high, candle != null ? candle.High : bar.Value);
				low = Math.Min(low, candle != null ? candle.Low : bar.Value);
			}
			if (low > high)
				return new ProjectionRectangle (0.0, 0.0, 0.0, 0.0);
			// Bars and blocks stand on the zero line, which is then in the scale.
			if (GetTag<Tags.TagTickAppearanceBar>() != null || GetTag<Tags.TagTickAppearanceBlock>() != null)
			{
				high = Math.Max(high, 0);
				low = Math.Min(low, 0);
			}
			return new ProjectionRectangle (first, high, last, low);
		}

		public virtual DateTime GetLastTimestamp()
		{
			DateTime time;
			DateTime chartTime;

			chartTime = (data.Count == 0 ? new DateTime(0) : ((TickBar)data[data.Count - 1]).DT);

			// While a bar is still forming, the last time is the partial bar time plus one period.
			// A Period of 1 is taken as one hour, any other value as seconds; with Period 300 and
			// PartialBarTime 10:00, this gives 10:05.
			if (PartialBarTime > DateTime.MinValue)
				time = Period == 1 ? PartialBarTime.AddHours(1) : PartialBarTime.AddSeconds(Period);
			else
				time = chartTime;

			return time;
		}

		public DateTime GetFirstTimestamp()
		{
			if (data.Count == 0 && PartialBarTime > DateTime.MinValue)
				return PartialBarTime;
			else
				return Count == 0 ? new DateTime(0) : ((TickBar)data[0]).DT;
		}

		/// <summary>
		/// Attach to source chart
		/// </summary>
		/// <param name="sourceObject">The source DataChart</param>
		public void Sync(IChartPanelObject sourceObject)
		{
			SetPeriod(((DataChart)sourceObject).Period);
 		}

		#endregion
	}

	public class TagEventArgs: EventArgs
	{
		readonly DRASALIA.Tags.Tag tag;

		public DRASALIA.Tags.Tag Tag
		{
			get
			{
				return this.tag;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="tag">The tag of the event</param>
		public TagEventArgs(DRASALIA.Tags.Tag tag)
		{
			this.tag = tag;
		}
	}
}
