/*
 * Holds one OHLC interval for a symbol: open, high, low, close, volume, open interest, timestamp,
 * day and unitcode. The setters are internal, so only code in this assembly fills a quote in.
 * FormatValue renders a price by passing it, with the quote's own unitcode, to Quote.FormatValue.
 */
using System;

namespace velroria
{
	/// <summary>
    /// This class encapsulates the discrete OHLC interval data provided by the OHLC and historical data client.
	/// </summary>
	public class OHLCQuote
	{
		protected string _symbol;
		public string Symbol { get { return _symbol; } internal set { _symbol = value; } }

		protected uint _interval;
		public uint Interval { get { return _interval; } internal set { _interval = value; } }

		protected float _open;
		public float Open { get { return _open; } internal set { _open = value; } }

		protected float _high;
		public float High { get { return _high; } internal set { _high = value; } }

		protected float _low;
		public float Low { get { return _low; } internal set { _low = value; } }

		protected float _close;
		public float Close { get { return _close; } internal set { _close = value; } }

		protected uint _volume;
		public uint Volume { get { return _volume; } internal set { _volume = value; } }

		protected uint _openInterest;
		public uint OpenInterest { get { return _openInterest; } internal set { _openInterest = value; } }

		protected DateTime _timestamp;
		public DateTime Timestamp { get { return _timestamp; } internal set { _timestamp = value; } }

		protected ushort _day;
		public ushort Day { get { return _day; } internal set { _day = value; } }

		/// <summary>
		/// FormatValue uses this code for every price it formats, so a quote whose Unitcode was
		/// never set is formatted with the default char value.
		/// </summary>
		protected char _unitcode;
		public char Unitcode { get { return _unitcode; } internal set { _unitcode = value; } }

        /// <summary>
        /// This function formats the passed value as a string according to the object's Unitcode.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <param name="format">The numeric format to use.</param>
        /// <returns>The formatted value.</returns>
		public string FormatValue(float value, NumericFormat format)
		{
			return Quote.FormatValue(value, format, _unitcode);
		}
	}

    class PriceVolumeCollection
    {

    }
}
