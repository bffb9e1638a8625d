using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Representing a bar with open, high, low and close prices including volume and timestamp
    /// </summary>
    public class Bar : IBar, ICloneable<IBar>, ICloneable, IEquatable<IBar>, ICloneable<Bar>
    {
        /// <summary>
        /// <see cref="Comparison{T}"/> 
        /// </summary>
        public static readonly Comparison<Bar> TimestampComparison = (x, y) => DateTime.Compare(x.Timestamp, y.Timestamp);

        /// <summary>
        /// <see cref="IComparer{T}"/> 
        /// </summary>
        public static readonly IComparer<Bar> TimestampComparer = new SimpleTimestampComparer();

        /// <summary>
        /// Private and sealed; reach it through TimestampComparer. Ordering uses Timestamp only, so
        /// bars with equal times compare as equal.
        /// </summary>
        private sealed class SimpleTimestampComparer : IComparer<Bar>
        {
            /// <summary>
            /// Must order the same way as TimestampComparison so sorts using either agree.
            /// </summary>
            public int Compare(Bar a, Bar b)
            {
                return DateTime.Compare(a.Timestamp, b.Timestamp);
            }
        }

        #region Properties
        /// <summary>
        /// Gets or sets the bar's open time stamp.
        /// </summary>
        /// <value>The time of the bar.</value>
        [XmlAttribute]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Explicit interface member mapping Time onto Timestamp; XmlIgnore keeps it from being
        /// written as a second attribute.
        /// </summary>
        [XmlIgnore]
        DateTime IBar.Time => Timestamp;

        /// <summary>
        /// Returns the open price.
        /// </summary>
        /// <value>The open price.</value>
        [XmlAttribute]
        public double Open { get; set; }

        /// <summary>
        /// Returns the high price.
        /// </summary>
        /// <value>The high point.</value>
        [XmlAttribute]
        public double High { get; set; }

        /// <summary>
        /// Returns the low price.
        /// </summary>
        /// <value>The low point.</value>
        [XmlAttribute]
        public double Low { get; set; }

        /// <summary>
        /// Returns the close price.
        /// </summary>
        /// <value>The close point.</value>
        [XmlAttribute]
        public double Close { get; set; }

        /// <summary>
        /// Returns the volume.
        /// </summary>
        /// <value>The volume.</value>
        [XmlAttribute]
        public long Volume { get; set; }

        /// <summary>
        /// Simple length of the bar (High - Low)
        /// </summary>
        [XmlIgnore]
        public double Range => High - Low;

        /// <summary>
        /// The real body of the bar
        /// </summary>
        [XmlIgnore]
        public double Body => Math.Abs(Close - Open);
        
        /// <summary>
        /// The highest point of an optional tail
        /// </summary>
        [XmlIgnore]
        public double TailTop => High - Math.Max(Open, Close);

        /// <summary>
        /// The lowest point of an optional tail
        /// </summary>
        [XmlIgnore]
        public double TailBottom => Math.Min(Open, Close) - Low;


        /// <summary>
        /// Returns whether the bar is rises in price
        /// </summary>
        [XmlIgnore]
        public bool IsGrowing => Close > Open;

        /// <summary>
        /// Returns whether the bar is falls in price
        /// </summary>
        [XmlIgnore]
        public bool IsFalling => Close < Open;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a Bar
        /// </summary>
        /// <param name="bar">the bar to be cloned</param>
        public Bar(Bar bar)
        {
            bar.CopyTo(this);
        }


        /// <summary>
        /// A bar as a datafeed's event converter writes it (RalvoZa, 107): close before high and low; whether it is a day
        /// bar is the request's, not the bar's.
        /// </summary>
        public Bar(bool isEod, double open, double close, double high, double low, DateTime timestamp, long volume = 0)
            : this(timestamp, open, high, low, close, volume)
        {
        }

        /// <summary>
        /// Constructs a Bar using the given timestamp and values for Open, High, Low and Close
        /// </summary>
        /// <param name="timestamp">Timestamp of the Bar</param>
        /// <param name="open">Value for Open</param>
        /// <param name="high">Value for High</param>
        /// <param name="low">Value for Low</param>
        /// <param name="close">Value for Close</param>
        /// <param name="volume">Long value representing the volume</param>
        public Bar(DateTime timestamp, double open, double high, double low, double close, long volume)
        {
            Timestamp = timestamp;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }

        /// <summary>
        /// Constructs an empty Bar.
        /// </summary>
        public Bar()
        {
        }
        #endregion

        /// <summary>
        /// Copy all data to another bar
        /// </summary>
        /// <param name="bar">Bar to copy data to</param>
        public void CopyTo(Bar bar)
        {
            CopyDataOnlyTo(bar);
        }

        /// <summary>
        /// Copy only OHLCVT data over to another bar.
        /// <inheritdoc cref="CopyTo"/>
        /// </summary>
        /// <param name="bar">Bar to copy data to</param>
        public void CopyDataOnlyTo(Bar bar)
        {
            bar.Timestamp = Timestamp;
            bar.Open = Open;
            bar.High = High;
            bar.Low = Low;
            bar.Close = Close;
            bar.Volume = Volume;
        }


        /// <summary>
        /// Equals and GetHashCode must stay consistent: bars that are equal must hash alike, or
        /// lookups in dictionaries and hash sets fail.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as IBar);
        }

        /// <summary>
        /// Takes IBar, so the other side may be any IBar implementation, not only Bar.
        /// </summary>
        public bool Equals(IBar other)
        {
            return other != null && Timestamp == other.Time && Open == other.Open && High == other.High
                   && Low == other.Low && Close == other.Close && Volume == other.Volume;
        }

        /// <summary>
        /// Must use only the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return Timestamp.GetHashCode() ^ Close.GetHashCode() ^ Volume.GetHashCode();
        }

        /// <summary>
        /// The three Clone entry points (object, IBar and Bar) should produce the same copy; change
        /// them together.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        IBar ICloneable<IBar>.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Public typed clone, so callers need no cast from object or IBar.
        /// </summary>
        public Bar Clone()
        {
            return new Bar(this);
        }

        public override string ToString() =>
            $"{Timestamp} O={Open} H={High} L={Low} C={Close} V={Volume}";

        /// <summary>
        /// Compares only the OHLCVT values, in contrast to the full Equals.
        /// </summary>
        public bool IsOnlyDataEqual(Bar other)
        {
            return Equals((IBar)other);
        }

        /// <summary>
        /// Variant of IsOnlyDataEqual; keep both in step when fields are added to Bar.
        /// </summary>
        public bool IsOnlyDataEqualOrdinal(Bar other)
        {
            return Equals((IBar)other);
        }
    }
}
