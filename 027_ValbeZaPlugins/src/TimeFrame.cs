/*
 * Describes a bar time frame by a single stored periodicity value, plus optional parameters and a
 * bar type descriptor. The size is not kept in its own field. Every constructor combines kind and
 * count through the period converter's Classify, and Value and PeriodicityValue read the count
 * back with Fetch. Equality, comparison, interval length and bar-time arithmetic are handed to
 * IsEquals and the TimeRelations singleton. XML serialization writes and reads only the
 * periodicity attribute.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ValbeZa.Plugins.TimeFrames;
 
namespace ValbeZa.Plugins
{
	/// <summary>
	/// Bar's time frame.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ValbeZa.Plugins.TimeFrames.TimeFrameConverter))]
	public partial class TimeFrame : ITimeFrame, IEquatable<ITimeFrame>, IComparable<ITimeFrame>, IComparable, ICloneable<ITimeFrame>, ICloneable, IFormattable, IXmlSerializable
	{
		/// <summary>
		/// This comparer allows to sort collection of time frames.
		/// </summary>
		public static readonly Comparison<TimeFrame> Comparer = delegate(TimeFrame tf1, TimeFrame tf2) { return tf1.CompareTo(tf2); };

		/// <summary>
		/// Lazily created shared instances behind the static properties near the end of the class;
		/// each is built on its first read.
		/// </summary>
		private static TimeFrame _invalid;
		private static TimeFrame _tick1;
		private static TimeFrame _second1;
		private static TimeFrame _minute1;
		private static TimeFrame _minute5;
		private static TimeFrame _minute15;
		private static TimeFrame _minute30;
		private static TimeFrame _hour1;
		private static TimeFrame _hour4;
		private static TimeFrame _day1;
		private static TimeFrame _week1;
		private static TimeFrame _quarter1;
		private static TimeFrame _month1;
		private static TimeFrame _year1;

		/// <summary>
		/// Carries both the kind and the bar count, so Fetch on it yields the count.
		/// </summary>
		private DatafeedHistoryPeriodicity _periodicity;
		private ITimeFrameParameters _parameters;
		private IBarTypeDescriptor _barTypeDescriptor;

		/// <summary>
		/// The parameterless form gives one minute, matching the DefaultValue on Periodicity.
		/// </summary>
		public TimeFrame() : this(DatafeedHistoryPeriodicity.Minute, 1)
		{
		}

		public TimeFrame(string tf)
		{
			// A null or unparsable name gives the enum's default value instead of throwing, as
			// ParseEnum works that way.
			_periodicity = XmlHelper.ParseEnum<DatafeedHistoryPeriodicity>(tf);
			Reset();
		}

		public TimeFrame(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters, IBarTypeDescriptor descriptor)
		{
			_periodicity = periodicity;
			_parameters = parameters;
			_barTypeDescriptor = descriptor;
			Reset();
		}

		public TimeFrame(DatafeedHistoryPeriodicity periodicity, int periodicityValue)
		{
			// The kind and the count are merged into one periodicity value here; for example
			// (Minute, 5) becomes whatever Classify returns for a five-minute bar.
			_periodicity = _intradayBarsPeriodConverter.Classify(periodicity, periodicityValue);
			Reset();
		}

		public TimeFrame(ITimeFrame tf)
		{
			// With a null source the periodicity stays at the enum default, and Reset fills in the
			// empty parameters and descriptor.
			if (tf != null)
			{
				_periodicity = tf.Periodicity;
				_parameters = tf.Parameters;
				_barTypeDescriptor = tf.BarTypeDescriptor;
			}
			Reset();
		}

		/// <summary>
		/// Called at the end of every constructor and setter so that _parameters and
		/// _barTypeDescriptor are never null. Equals, GetHashCode, IsNtb and NeedsUpdate
		/// dereference them without checks.
		/// </summary>
		private void Reset()
		{
			_parameters = _parameters ?? _pEmpty;
			_barTypeDescriptor = _barTypeDescriptor ?? GetDefaultBarTypeDescriptor();
		}

		private static IBarTypeDescriptor GetDefaultBarTypeDescriptor()
		{
			return _dEmpty;
		}

		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("Periodicity")]
		[Description("Bar's periodicity")]
		[DefaultValue(DatafeedHistoryPeriodicity.Minute)]
		[XmlAttribute]
		public DatafeedHistoryPeriodicity Periodicity
		{
			get { return _periodicity; }
			set
			{
				// A periodicity whose Fetch count is not positive is silently ignored, and the
				// current value is kept.
				if (_intradayBarsPeriodConverter.Fetch(value) > 0)
				{
					_periodicity = value; Reset();
				}
			}
		}

		[DisplayName("Period")]
		[XmlAttribute]
		[Description("Bar's size")]
		public int PeriodicityValue
		{
			get { return _intradayBarsPeriodConverter.Fetch(Periodicity); }
			// Zero or negative sizes are ignored. Otherwise the count is folded into the current
			// kind and assigned through Periodicity, so that setter's positive-count check applies
			// too.
			set { if (value > 0) Periodicity = _intradayBarsPeriodConverter.Classify(Periodicity, value); }
		}

		[DisplayName("Parameters")]
		[XmlIgnore]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ITimeFrameParameters Parameters
		{
			get { return _parameters; }
			set
			{
				// Null is stored as the shared empty parameters. The Equals check skips the
				// assignment when nothing changes.
				value = value ?? _pEmpty;
				if (!_parameters.Equals(value))
				{
					_parameters = value; Reset();
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public IBarTypeDescriptor BarTypeDescriptor
		{
			get { return _barTypeDescriptor; }
			set
			{
				value = value ?? _dEmpty;
				if (!_barTypeDescriptor.Equals(value))
				{
					_barTypeDescriptor = value; Reset();
				}
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public int Value { get { return _intradayBarsPeriodConverter.Fetch(Periodicity); } }
		[Browsable(false)]
		public bool IsEmpty { get { return Value <= 0; } }
		/// <summary>
		/// A frame counts as invalid when IsEquals matches it with Invalid, by reference, by hash
		/// and ToString, or because both are empty.
		/// </summary>
		[Browsable(false)]
		public bool IsValid { get { return !this.Equals(Invalid); } }
		[Browsable(false)]
		public bool IsIntraDay { get { return _intradayBarsPeriodConverter.Intraday(Periodicity); } }
		[Browsable(false)]
		public bool IsEod { get { return _barTimeFrames.Eod(Periodicity); } }
		[Browsable(false)]
		public bool IsNtb { get { return BarTypeDescriptor.IsNtb(this); } }
		/// <summary>
		/// Regular means a positive size that is neither end-of-day nor NTB as judged by the bar
		/// type descriptor.
		/// </summary>
		[Browsable(false)]
		public bool IsRegular { get { return !IsEmpty && !IsEod && !IsNtb; } }
		/// <summary>
		/// A frame of size 1 is returned as is; otherwise a new size-1 frame of the same kind is
		/// built, which drops Parameters and BarTypeDescriptor.
		/// </summary>
		[Browsable(false)]
		public ITimeFrame RootTimeFrame { get { return Value == 1 ? this : new TimeFrame(Periodicity, 1); } }

		[Browsable(false)]
		[XmlIgnore]
		public bool NeedsUpdate { get { return Parameters.NeedsUpdate; } }

		public System.Threading.Tasks.Task UpdateAsync(IInstrument instrument) { return Parameters.UpdateAsync(instrument); }

		object ICloneable.Clone()
		{
			return Clone();
		}

		public ITimeFrame Clone()
		{
			// When both parts are the shared empty instances (reference comparison), the same
			// object is returned. Otherwise the copy shares the same Parameters and descriptor
			// references.
			ITimeFrame r = this;
			if (Parameters != _pEmpty || BarTypeDescriptor != _dEmpty)
				r = new TimeFrame(Periodicity, Parameters, BarTypeDescriptor);
			return r;
		}

		public static bool operator ==(TimeFrame tf1, TimeFrame tf2)
		{
			// Casting to object avoids recursing into this operator. Two nulls are equal, one null
			// is not, and otherwise Equals decides.
			return (object)tf1 == null || (object)tf2 == null ? (object)tf1 == (object)tf2 : tf1.Equals(tf2);
		}

		public static bool operator !=(TimeFrame tf1, TimeFrame tf2) { return !(tf1 == tf2); }

		public ITimeFrame Normalize()
		{
			// End-of-day frames with a positive size are rebuilt from periodicity and size alone,
			// which resets parameters and descriptor to empty; all others are returned unchanged.
			return _barTimeFrames.Eod(Periodicity) && Value > 0 ? new TimeFrame(Periodicity, Value) : this;
		}

		/// <summary>
		/// XOR of periodicity, size, parameters and descriptor hashes; IsEquals relies on this hash
		/// as part of equality.
		/// </summary>
		public override int GetHashCode() { return 17 ^ Periodicity.GetHashCode() ^ PeriodicityValue ^ Parameters.GetHashCode() ^ BarTypeDescriptor.GetHashCode(); }
		public override bool Equals(object obj) { return IsEquals(this, obj as ITimeFrame); }
		public override string ToString() { return Value == 1 ? Enum.GetName(typeof(DatafeedHistoryPeriodicity), Periodicity) : Periodicity.ToString(); }
		/// <summary>
		/// A size of 1 shows only the kind name; size 5 shows "5 " followed by the kind name.
		/// </summary>
		public string DisplayName { get { return PeriodicityValue == 1 ? KindName(this) : PeriodicityValue + " " + KindName(this); } }
		string ITimeFrame.Name { get { return DisplayName; } }
		public TimeFramePeriodicity PeriodicityConverted
		{
			get
			{
				TimeFramePeriodicity result;
				// The kind name is matched by name against TimeFramePeriodicity. NTB frames, or
				// names with no matching member, give NoTimeBased.
				return !IsNtb && Enum.TryParse(KindName(this), out result) ? result : TimeFramePeriodicity.NoTimeBased;
			}
		}
		internal static string KindName(ITimeFrame tf) { return _intradayBarsPeriodConverter.Kind(tf.Periodicity).ToString(); }
		public bool Equals(ITimeFrame tf) { return IsEquals(this, tf); }
		/// <summary>
		/// Ordering is done by TimeRelations; the static Comparer delegate sorts through this
		/// method.
		/// </summary>
		public int CompareTo(ITimeFrame other) { return TimeRelations.Instance.Compare(this, other); }
		public int CompareTo(object obj) { return TimeRelations.Instance.Compare(this, obj as ITimeFrame); }
		public bool Greater(ITimeFrame tf) { return TimeRelations.Instance.Gt(this, tf); }
		public bool Smaller(ITimeFrame tf) { return TimeRelations.Instance.Lt(this, tf); }

		public static bool IsTimeFrame(Type type)
		{
			return typeof(TimeFrame).IsAssignableFrom(type);
		}
		public static bool IsEquals(ITimeFrame tf1, ITimeFrame tf2)
		{
			// Null and empty frames are equal to each other and to nothing else. Non-empty frames
			// match by reference, or when both hash and ToString agree.
			return IsNullOrEmpty(tf1) ? IsNullOrEmpty(tf2)
					 : (object)tf1 == (object)tf2 || (!IsNullOrEmpty(tf2) && tf1.GetHashCode() == tf2.GetHashCode() && tf1.ToString() == tf2.ToString());
		}

		public static bool IsNullOrEmpty(ITimeFrame tf)
		{
			return (object)tf == null || tf.IsEmpty;
		}

		public long GetSeconds()
		{
			return TimeRelations.Instance.GetSeconds(this);
		}

		/// <summary>
		/// Length in whole seconds as reported by TimeRelations.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public TimeSpan Interval { get { return TimeSpan.FromSeconds(GetSeconds()); } }

		/// <summary>
		/// The time frame of the periodicity named, e.g. "Day", with the value given.
		/// </summary>
		public static ITimeFrame GetByString(string periodicity, int value, bool ignoreCase)
		{
			// Enum.Parse throws for an unknown name. The value is then merged with the kind
			// through the same Classify path as the two-argument constructor.
			return new TimeFrame((DatafeedHistoryPeriodicity)Enum.Parse(typeof(DatafeedHistoryPeriodicity), periodicity, ignoreCase), value);
		}

		public DateTime NextBarTime(DateTime currentBarTime, IInstrument instrument, int times = 1)
		{
			return TimeRelations.Instance.NextBarTime(this, currentBarTime, instrument, times);
		}

		public DateTime AddInterval(DateTime time, int count, IInstrument instrument)
		{
			return TimeRelations.Instance.AddInterval(this,time,count,instrument);
		}

		public DateTime Truncate(DateTime timestamp, IInstrument instrument)
		{
			return TimeRelations.Instance.Truncate(this, timestamp, instrument);
		}

		public DateTime Truncate(DateTime timestamp, IInstrument instrument, DateTime? refPoint)
		{
			return TimeRelations.Instance.Truncate(this, timestamp, instrument, refPoint);
		}

		public string ToString(string format)
		{
			return ToString(format, System.Globalization.CultureInfo.CurrentCulture);
		}

		public string ToString(string format, IFormatProvider provider)
		{
			// The format and provider are used only when the size is not 1; a size-1 frame always
			// yields the plain enum name.
			return Value == 1 ? Enum.GetName(typeof(DatafeedHistoryPeriodicity), Periodicity) : Periodicity.ToString(format, provider);
		}

		/// <summary>
		/// Built from the default periodicity with null parts, which Reset replaces with the empty
		/// parameters and descriptor.
		/// </summary>
		public static ITimeFrame Invalid { get { return _invalid ?? (_invalid = new TimeFrame(default(DatafeedHistoryPeriodicity), null, null)); } }
		public static ITimeFrame Tick1 { get { return _tick1 ?? (_tick1 = new TimeFrame(DatafeedHistoryPeriodicity.Tick, 1)); } }
		public static ITimeFrame Second1 { get { return _second1 ?? (_second1 = new TimeFrame(DatafeedHistoryPeriodicity.Second, 1)); } }
		public static ITimeFrame Minute1 { get { return _minute1 ?? (_minute1 = new TimeFrame(DatafeedHistoryPeriodicity.Minute, 1)); } }
		public static ITimeFrame Minute5 { get { return _minute5 ?? (_minute5 = new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5)); } }
		public static ITimeFrame Minute15 { get { return _minute15 ?? (_minute15 = new TimeFrame(DatafeedHistoryPeriodicity.Minute, 15)); } }
		public static ITimeFrame Minute30 { get { return _minute30 ?? (_minute30 = new TimeFrame(DatafeedHistoryPeriodicity.Minute, 30)); } }
		public static ITimeFrame Hour1 { get { return _hour1 ?? (_hour1 = new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1)); } }
		public static ITimeFrame Hour4 { get { return _hour4 ?? (_hour4 = new TimeFrame(DatafeedHistoryPeriodicity.Hour, 4)); } }
		public static ITimeFrame Day1 { get { return _day1 ?? (_day1 = new TimeFrame(DatafeedHistoryPeriodicity.Day, 1)); } }
		public static ITimeFrame Week1 { get { return _week1 ?? (_week1 = new TimeFrame(DatafeedHistoryPeriodicity.Week, 1)); } }
		public static ITimeFrame Quarter1 { get { return _quarter1 ?? (_quarter1 = new TimeFrame(DatafeedHistoryPeriodicity.Quarter, 1)); } }
		public static ITimeFrame Month1 { get { return _month1 ?? (_month1 = new TimeFrame(DatafeedHistoryPeriodicity.Month, 1)); } }
		public static ITimeFrame Year1 { get { return _year1 ?? (_year1 = new TimeFrame(DatafeedHistoryPeriodicity.Year, 1)); } }

		public XmlSchema GetSchema()
		{
			// Null is the usual IXmlSerializable answer when no schema is supplied.
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// A missing attribute gives the default periodicity. Parameters and descriptor are not
			// read, so existing non-null ones are kept by Reset.
			_periodicity = XmlHelper.ParseEnum<DatafeedHistoryPeriodicity>(reader.GetAttribute("Periodicity"));
			Reset();
			// Moves the reader past this element so the surrounding deserializer continues at the
			// next node.
			reader.Skip();
		}

		public void WriteXml(XmlWriter writer)
		{
			// Only the periodicity is written, which already encodes the size; parameters and
			// descriptor are not persisted.
			writer.WriteAttributeString("Periodicity", XmlHelper.Convert2Xml(Periodicity));
		}
	}
}
