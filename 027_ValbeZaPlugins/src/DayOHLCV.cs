using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A daily bar for one instrument: open, high, low and close prices plus traded volume for one
    /// date. The fields are public and mutable, so every holder of a shared instance sees changes
    /// made by any other holder.
    /// </summary>
    public class DayOHLCV : ICloneable<DayOHLCV>, ICloneable
    {
        #region Instance Fields
        /// <summary>
        /// Instrument the data in this class belongs to
        /// </summary>
        public IInstrument Instrument;

        /// <summary>
        /// Day Date
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Open
        /// </summary>
        public double Open;

        /// <summary>
        /// High
        /// </summary>
        public double High;

        /// <summary>
        /// Low
        /// </summary>
        public double Low;

        /// <summary>
        /// Close
        /// </summary>
        public double Close;

        /// <summary>
        /// Volume
        /// </summary>
        public long Volume;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOHLCV"/> class.
        /// </summary>
        public DayOHLCV()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOHLCV"/> class.
        /// </summary>
        /// <param name="instrument">The instrument.</param>
        /// <param name="date">The date.</param>
        /// <param name="open">The open.</param>
        /// <param name="high">The high.</param>
        /// <param name="low">The low.</param>
        /// <param name="close">The close.</param>
        /// <param name="volume">The volume.</param>
        public DayOHLCV(IInstrument instrument, DateTime date, double open, double high, double low, double close, long volume)
        {
            Instrument = instrument;
            Date = date;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DayOHLCV"/> class.
        /// </summary>
        /// <param name="other">An instance to override.</param>
        public DayOHLCV(DayOHLCV other)
            : this(other.Instrument, other.Date, other.Open, other.High, other.Low, other.Close, other.Volume)
        {
        }
        #endregion
        #region ICloneable and ICloneable<DayOHLCV> members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public DayOHLCV Clone()
        {
          return new DayOHLCV(this);
        }

        /// <summary>
        /// This is an explicit implementation, so the untyped ICloneable.Clone stays hidden and
        /// callers on the class see only the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
          return Clone();
        }
        #endregion

    }
}
