using System;
using System.Diagnostics;
using ValbeZa.Plugins.Utils;
using System.Linq;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Utils
{
	/// <summary>
	/// Value object for a time-of-day window. A window whose end is earlier than its start runs
	/// across midnight.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("TimePeriod: StartTime = {StartTime}, EndTime = {EndTime}")]
	public class TimePeriod : ITimePeriod, ICloneable<TimePeriod>, ICloneable
	{
		#region Fields

		/// <summary>
		/// Only value-type fields, so the MemberwiseClone in Clone gives an independent copy.
		/// </summary>
		TimeSpan _startTime, _endTime;
		#endregion

		#region Constructors

		public TimePeriod()
		{
		}

		public TimePeriod(TimeSpan startTime, TimeSpan endTime)
		{
			// The constructor accepts only start <= end. A cross-day window can only come from the
			// property setters (as Convert and ApplyDiff use) or the XML attributes.
			if (startTime > endTime)
				throw new ArgumentException("startTime is after endTime");

			_startTime = startTime;
			_endTime = endTime;
		}

		#endregion

		#region Properties

		/// <summary>
		/// XmlSerializer cannot round-trip TimeSpan, so both times are carried by the XmlStartTime
		/// and XmlEndTime strings instead.
		/// </summary>
		[XmlIgnore]
		public TimeSpan StartTime { get { return _startTime; } set { _startTime = value; } }
		[XmlIgnore]
		public TimeSpan EndTime { get { return _endTime; } set { _endTime = value; } }

		public bool IsEmpty { get { return StartTime == TimeSpan.Zero && EndTime == TimeSpan.Zero; } }



		public bool IsCrossDay { get { return EndTime < StartTime; } }

		#endregion
		#region Methods

		public DateTime GetStartDt()
		{
			return new DateTime(2000, 1, 1).Add(StartTime);
		}

		public DateTime GetStartDt(DateTime day)
		{
			return day.Date.Add(StartTime);
		}

		public DateTime GetEndDt(DateTime day)
		{
			// A cross-day end belongs to the next day, so it is added to the following midnight.
			if (IsCrossDay)
				return day.Date.AddDays(1).Add(EndTime);
			else
				return day.Date.Add(EndTime);
		}

		static TimeSpan GetDayStartTime()
		{
			return TimeSpan.Zero;
		}

		/// <summary>
		/// Anchored on the same fixed date as GetStartDt, so GetDuration subtracts two values on
		/// one reference day.
		/// </summary>
		public DateTime GetEndDt()
		{
			return GetEndDt(new DateTime(2000, 1, 1).Add(GetDayStartTime()));
		}

		public bool IsDateTimeIn(DateTime dt)
		{
			// Both ends are inclusive. For 22:00-02:00, 23:00 and 01:00 are in and 12:00 is out.
			if (IsCrossDay)
				return (StartTime <= dt.TimeOfDay || dt.TimeOfDay <= EndTime);
			return (StartTime <= dt.TimeOfDay && dt.TimeOfDay <= EndTime);
		}

		/// <summary>
		/// Converts the timeperiod between timezones.
		/// </summary>
		/// <param name="from">The origin timezone.</param>
		/// <param name="to">The destination timezone.</param>
		public ITimePeriod Convert(TimeZoneInfo from, TimeZoneInfo to)
		{
			TimeSpan startTs = ConvertTimeSpan(StartTime, from, to);
			TimeSpan endTs = ConvertTimeSpan(EndTime, from, to);

			TimePeriod ret;

			if (StartTime > EndTime && startTs <= endTs)
			{
				// The conversion moved a CrossDay window off midnight: in the new zone it
				// starts and ends on one day.
				ret = new TimePeriod(startTs, endTs);
			}
			else
			{
				// Set through the properties, as the result may run across midnight, which
				// the constructor refuses.
				ret = new TimePeriod { StartTime = startTs, EndTime = endTs };
			}
			return ret;
		}

		public ITimePeriod ApplyDiff(TimeSpan startDiff, TimeSpan endDiff)
		{
			TimeSpan startTs = ApplyDiff2TimeSpan(StartTime, startDiff);
			TimeSpan endTs = ApplyDiff2TimeSpan(EndTime, endDiff);
			TimePeriod ret = new TimePeriod { StartTime = startTs, EndTime = endTs };
			return ret;
		}

		/// <summary>
		/// Applies the diff2 time span.
		/// </summary>
		/// <param name="tf">The tf.</param>
		/// <param name="diff">The diff.</param>
		public static TimeSpan ApplyDiff2TimeSpan(TimeSpan tf, TimeSpan diff)
		{
			return tf.Add(diff);
		}

		/// <summary>
		/// Converts the time span.
		/// </summary>
		/// <param name="ts">The time span.</param>
		/// <param name="from">The from.</param>
		/// <param name="to">The to.</param>
		public static TimeSpan ConvertTimeSpan(TimeSpan ts, TimeZoneInfo from, TimeZoneInfo to)
		{
			// Gotta combine time with a date in order to compare 
			DateTime ts_f = System.TimeZoneInfo.ConvertTime(new DateTime(2000, 1, 1) + ts, from, to);

			// Only the time of day is kept, so a result that moves to another date wraps. The
			// offset used is the one in force on the fixed anchor date.
			return ts_f.TimeOfDay;
		}

		/// <summary>
		/// Gets the duration.
		/// </summary>
		public TimeSpan GetDuration()
		{
			return GetEndDt() - GetStartDt();
		}

		public TimePeriod Clone()
		{
			return (TimePeriod)MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		[XmlAttribute("StartTime")]
		public string XmlStartTime
		{
			get { return XmlConvert.ToString(_startTime); }
			// A missing attribute arrives as null and leaves the field unchanged. Values use the
			// xs:duration form, so 9:30 is written "PT9H30M".
			set { if (value != null) { _startTime = XmlConvert.ToTimeSpan(value); } }
		}

		[XmlAttribute("EndTime")]
		public string XmlEndTime
		{
			get { return XmlConvert.ToString(_endTime); }
			set { if (value != null) { _endTime = XmlConvert.ToTimeSpan(value); } }
		}

		#endregion
		#region Overrides

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			TimePeriod other = obj as TimePeriod;
			return other != null && StartTime == other.StartTime && EndTime == other.EndTime;
		}

		public override int GetHashCode()
		{
			// xor is ok, as we should only use value-objects anyway
			return StartTime.GetHashCode() ^ EndTime.GetHashCode();
		}

		public override string ToString()
		{
			// Only hours and minutes are written, so Parse(ToString()) gives an equal period only
			// for whole-minute times under a day.
			return string.Format("{0} {1}", StartTime.ToString("hh\\:mm"), EndTime.ToString("hh\\:mm"));
		}

		#endregion

		#region Parse

		public static TimePeriod Parse(string str)
		{
			// Needs at least two space-separated tokens. Fewer throws IndexOutOfRangeException,
			// and extra tokens are ignored.
			var parts = str.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			return new TimePeriod(TimeSpan.Parse(parts[0], CultureInfo.InvariantCulture), TimeSpan.Parse(parts[1], CultureInfo.InvariantCulture));
		}

		#endregion
	}
}
