using System;
using System.Threading.Tasks;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.Plugins
{
	public partial class TimeFrame
	{
		private static readonly PeriodicityConverter _intradayBarsPeriodConverter = new PeriodicityConverter();
		private static readonly PeriodicityConverter _barTimeFrames = _intradayBarsPeriodConverter;
		private static readonly ITimeFrameParameters _pEmpty = new EmptyTimeFrameParameters();
		private static readonly IBarTypeDescriptor _dEmpty = new RegularBarTypeDescriptor();

		/// <summary>
		/// Folds the bar size into the periodicity: kind + (size - 1) * Stride, so a size-1 frame
		/// is the plain enum member and a 5-minute frame is Minute + 4 * Stride.
		/// </summary>
		private sealed class PeriodicityConverter
		{
			private const int Stride = 64;

			public DatafeedHistoryPeriodicity Classify(DatafeedHistoryPeriodicity periodicity, int value)
			{
				return (DatafeedHistoryPeriodicity)((int)Kind(periodicity) + (value - 1) * Stride);
			}

			public int Fetch(DatafeedHistoryPeriodicity periodicity)
			{
				return (int)Math.Floor((double)(int)periodicity / Stride) + 1;
			}

			public DatafeedHistoryPeriodicity Kind(DatafeedHistoryPeriodicity periodicity)
			{
				return (DatafeedHistoryPeriodicity)((((int)periodicity % Stride) + Stride) % Stride);
			}

			public bool Intraday(DatafeedHistoryPeriodicity periodicity)
			{
				return !Eod(periodicity);
			}

			public bool Eod(DatafeedHistoryPeriodicity periodicity)
			{
				switch (Kind(periodicity))
				{
					case DatafeedHistoryPeriodicity.Day:
					case DatafeedHistoryPeriodicity.Week:
					case DatafeedHistoryPeriodicity.Month:
					case DatafeedHistoryPeriodicity.Quarter:
					case DatafeedHistoryPeriodicity.Year:
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Time arithmetic of the frames: a frame with its own bar type descriptor is asked, a
		/// regular one is worked out from its periodicity.
		/// </summary>
		private sealed class TimeRelations
		{
			public static readonly TimeRelations Instance = new TimeRelations();

			public int Compare(ITimeFrame tf1, ITimeFrame tf2)
			{
				if (IsNullOrEmpty(tf1) || IsNullOrEmpty(tf2))
					return IsNullOrEmpty(tf1) ? (IsNullOrEmpty(tf2) ? 0 : -1) : 1;
				int result = GetSeconds(tf1).CompareTo(GetSeconds(tf2));
				if (result == 0)
					result = _intradayBarsPeriodConverter.Kind(tf1.Periodicity).CompareTo(_intradayBarsPeriodConverter.Kind(tf2.Periodicity));
				return result == 0 ? tf1.Value.CompareTo(tf2.Value) : result;
			}

			public bool Gt(ITimeFrame tf1, ITimeFrame tf2)
			{
				return Compare(tf1, tf2) > 0;
			}

			public bool Lt(ITimeFrame tf1, ITimeFrame tf2)
			{
				return Compare(tf1, tf2) < 0;
			}

			public long GetSeconds(ITimeFrame tf)
			{
				if (!IsRegular(tf))
					return tf.BarTypeDescriptor.GetSeconds(tf);
				return RegularSeconds(tf);
			}

			public DateTime NextBarTime(ITimeFrame tf, DateTime currentBarTime, IInstrument instrument, int times)
			{
				return AddInterval(tf, currentBarTime, times, instrument);
			}

			public DateTime AddInterval(ITimeFrame tf, DateTime time, int count, IInstrument instrument)
			{
				if (!IsRegular(tf))
					return tf.BarTypeDescriptor.AddInterval(time, tf, count, instrument);
				return RegularAddInterval(tf, time, count);
			}

			public DateTime Truncate(ITimeFrame tf, DateTime timestamp, IInstrument instrument)
			{
				return Truncate(tf, timestamp, instrument, null);
			}

			public DateTime Truncate(ITimeFrame tf, DateTime timestamp, IInstrument instrument, DateTime? refPoint)
			{
				if (!IsRegular(tf))
					return tf.BarTypeDescriptor.Truncate(timestamp, tf, instrument, refPoint);
				return RegularTruncate(tf, timestamp);
			}

			private static bool IsRegular(ITimeFrame tf)
			{
				return tf.BarTypeDescriptor == null || tf.BarTypeDescriptor is RegularBarTypeDescriptor;
			}

			internal static long RegularSeconds(ITimeFrame tf)
			{
				const long day = 86400;
				long unit;
				switch (_intradayBarsPeriodConverter.Kind(tf.Periodicity))
				{
					case DatafeedHistoryPeriodicity.Second: unit = 1; break;
					case DatafeedHistoryPeriodicity.Minute: unit = 60; break;
					case DatafeedHistoryPeriodicity.Hour: unit = 3600; break;
					case DatafeedHistoryPeriodicity.Day: unit = day; break;
					case DatafeedHistoryPeriodicity.Week: unit = 7 * day; break;
					case DatafeedHistoryPeriodicity.Month: unit = 30 * day; break;
					case DatafeedHistoryPeriodicity.Quarter: unit = 91 * day; break;
					case DatafeedHistoryPeriodicity.Year: unit = 365 * day; break;
					default: return 0;
				}
				return unit * tf.Value;
			}

			internal static DateTime RegularAddInterval(ITimeFrame tf, DateTime time, int count)
			{
				switch (_intradayBarsPeriodConverter.Kind(tf.Periodicity))
				{
					case DatafeedHistoryPeriodicity.Day: return time.AddDays(count * tf.Value);
					case DatafeedHistoryPeriodicity.Week: return time.AddDays(7 * count * tf.Value);
					case DatafeedHistoryPeriodicity.Month: return time.AddMonths(count * tf.Value);
					case DatafeedHistoryPeriodicity.Quarter: return time.AddMonths(3 * count * tf.Value);
					case DatafeedHistoryPeriodicity.Year: return time.AddYears(count * tf.Value);
					default: return time.AddSeconds(RegularSeconds(tf) * count);
				}
			}

			internal static DateTime RegularTruncate(ITimeFrame tf, DateTime timestamp)
			{
				switch (_intradayBarsPeriodConverter.Kind(tf.Periodicity))
				{
					case DatafeedHistoryPeriodicity.Day:
						return timestamp.Date;
					case DatafeedHistoryPeriodicity.Week:
						return timestamp.Date.AddDays(-(((int)timestamp.DayOfWeek + 6) % 7));
					case DatafeedHistoryPeriodicity.Month:
						return new DateTime(timestamp.Year, timestamp.Month, 1, 0, 0, 0, timestamp.Kind);
					case DatafeedHistoryPeriodicity.Quarter:
						return new DateTime(timestamp.Year, (timestamp.Month - 1) / 3 * 3 + 1, 1, 0, 0, 0, timestamp.Kind);
					case DatafeedHistoryPeriodicity.Year:
						return new DateTime(timestamp.Year, 1, 1, 0, 0, 0, timestamp.Kind);
				}
				long seconds = RegularSeconds(tf);
				if (seconds <= 0)
					return timestamp;
				long step = TimeSpan.FromSeconds(seconds).Ticks;
				long sinceMidnight = timestamp.TimeOfDay.Ticks;
				return timestamp.Date.AddTicks(sinceMidnight - sinceMidnight % step);
			}
		}

		/// <summary>
		/// Parameters of a frame that needs none.
		/// </summary>
		private sealed class EmptyTimeFrameParameters : ITimeFrameParameters
		{
			public bool IsValid => true;

			public bool NeedsUpdate => false;

			public Task UpdateAsync(IInstrument instrument)
			{
				return Task.FromResult(0);
			}

			public bool Equals(ITimeFrameParameters other)
			{
				return other is EmptyTimeFrameParameters;
			}

			public override bool Equals(object obj)
			{
				return obj is EmptyTimeFrameParameters;
			}

			public override int GetHashCode()
			{
				return 0;
			}

			public ITimeFrameParameters Clone()
			{
				return this;
			}

			object ICloneable.Clone()
			{
				return this;
			}
		}

		/// <summary>
		/// Bar type of the regular (time based) frames.
		/// </summary>
		private sealed class RegularBarTypeDescriptor : IBarTypeDescriptor
		{
			public bool IsValid(ITimeFrame tf) => !tf.IsEmpty;

			public bool IsEmpty(ITimeFrame tf) => tf.IsEmpty;

			public bool IsIntraday(ITimeFrame tf) => tf.IsIntraDay;

			public bool IsEod(ITimeFrame tf) => tf.IsEod;

			public bool IsNtb(ITimeFrame tf) => false;

			public BarMarketTimeMode BarMarketTimeMode(ITimeFrame tf) => default(BarMarketTimeMode);

			public ITimeFrame RootTimeFrame(ITimeFrame tf) => tf.RootTimeFrame;

			public long GetSeconds(ITimeFrame tf) => TimeRelations.RegularSeconds(tf);

			public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
			{
				return new TimeFrame(periodicity, parameters, this);
			}

			public bool TryParse(string text, string formatSpecifier, System.Globalization.CultureInfo culture, out ITimeFrame tf)
			{
				DatafeedHistoryPeriodicity periodicity;
				tf = TryParsePeriodicity(text, out periodicity) ? new TimeFrame(periodicity, null, this) : null;
				return tf != null;
			}

			public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity)
			{
				return Enum.TryParse(text, true, out periodicity);
			}

			public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf)
			{
				throw new NotSupportedException("Regular bars are built by the history manager's bar types.");
			}

			public IBarBuilder CreateBarBuilder(IBarStore barStore)
			{
				throw new NotSupportedException("Regular bars are built by the history manager's bar types.");
			}

			public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument)
			{
				return TimeRelations.RegularAddInterval(tf, time, count);
			}

			public DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, bool useMarketTime = false)
			{
				return TimeRelations.RegularAddInterval(tf, barTime, 1);
			}

			public ITimeFrame Normalize(ITimeFrame timeFrame) => timeFrame.Normalize();

			public DateTime Truncate(DateTime timestamp, ITimeFrame tf, IInstrument instrument, DateTime? refPoint)
			{
				return TimeRelations.RegularTruncate(tf, timestamp);
			}

			public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
			{
				return tf.ToString(format, provider);
			}

			public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request) => request;

			public IBarTypeDescriptor Clone() => this;

			object ICloneable.Clone() => this;
		}
	}
}
