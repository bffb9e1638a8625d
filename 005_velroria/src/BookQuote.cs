using System;

using velroria.Parser;

namespace velroria
{
	/// <summary>
	/// BookQuote class.
	/// </summary>
	public class BookQuote
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BookQuote()
		{
		}

		#region Accessor methods

		/// <summary>
		/// Symbol property.
		/// </summary>
		public string Symbol
		{
			get { return _symbol; }
			internal set { _symbol = value; }
		}

		/// <summary>
		/// Source property.
		/// </summary>
		public byte[] Source
		{
			get { return _source; }
			internal set { _source = value; }
		}

		/// <summary>
		/// Unitcode property.
		/// </summary>
		public char Unitcode
		{
			get { return _unitcode; }
			internal set { _unitcode = value; }
		}

		/// <summary>
		/// Timestamp property.
		/// </summary>
		public DateTime Timestamp
		{
			get { return _timestamp; }
			internal set { _timestamp = value; }
		}

		/// <summary>
		/// Delay property.
		/// </summary>
		internal int Delay
		{
			get { return _delay; }
			set { _delay = value; }
		}

		/// <summary>
		/// IsDelayed property.
		/// </summary>
		public bool IsDelayed
		{
			// Any positive delay marks the book as delayed; zero or a negative delay counts as
			// real-time.
			get { return (_delay > 0); }
		}

		/// <summary>
		/// AskPrices property.
		/// </summary>
		public float[] AskPrices
		{
			// Ask and bid prices and sizes are separate arrays; the shown code does not check that
			// matching price and size arrays have the same length.
			get { return _askPrices; }
			internal set { _askPrices = value; }
		}

		/// <summary>
		/// AskSizes property.
		/// </summary>
		public uint[] AskSizes
		{
			get { return _askSizes; }
			internal set { _askSizes = value; }
		}

		/// <summary>
		/// BidPrices property.
		/// </summary>
		public float[] BidPrices
		{
			get { return _bidPrices; }
			internal set { _bidPrices = value; }
		}

		/// <summary>
		/// BidSizes property.
		/// </summary>
		public uint[] BidSizes
		{
			get { return _bidSizes; }
			internal set { _bidSizes = value; }
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Formates the passed value applying the correct number of decimals.
		/// </summary>
		/// <param name="value">Value to format.</param>
		/// <param name="format">Format type: Value or Price.</param>
		/// <returns></returns>
		public string FormatValue(float value, NumericFormat format)
		{
			// Decimal places come from this book's unit code, so Unitcode must be set before
			// formatting gives the right output.
			return Quote.FormatValue(value, format, _unitcode);
		}
		#endregion

		#region Protected members
		protected string _symbol;				// Quote symbol.
		protected char _unitcode;			// Unit code.
		protected DateTime _timestamp;		// Quote timestamp (includes date and time).
		protected byte[] _source;			// Source Id.

		protected float[] _askPrices;		// Ask prices.
		protected uint[] _askSizes;			// Ask sizes.
		protected float[] _bidPrices;		// Bid prices.
		protected uint[] _bidSizes;			// Bid sizes.

		// Connection
		protected int _delay;				// Connection delay
		#endregion
	}
}
