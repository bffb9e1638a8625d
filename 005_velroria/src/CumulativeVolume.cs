using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace velroria
{
    /// <summary>
    /// object for storing cumulative volume quote fields
    /// </summary>
    public class CumulativeVolume
    {
        /// <summary>
        /// symbol to which this update applies
        /// </summary>
        protected string _symbol;

        /// <summary>
        /// character indicating type of values in this object
        /// </summary>
        protected char _unitcode;

        /// <summary>
        /// code indicating source of this data
        /// </summary>
        protected byte[] _source;

        /// <summary>
        /// last trade price, based on prevailing unit code
        /// </summary>
        protected float _last;

        /// <summary>
        /// last trade size
        /// </summary>
        protected uint _lastSize;

        /// <summary>
        /// sum of trades at the last trade price
        /// </summary>
        protected uint _lastVolume;

        /// <summary>
        /// price minimum movement amount
        /// </summary>
        protected ushort _increment;

        /// <summary>
        /// most recent update timestamp
        /// </summary>
        protected DateTime _date;

        /// <summary>
        /// holds prices and respective volume
        /// </summary>
        protected Dictionary<float, uint> _values = new Dictionary<float, uint>();

        /// <summary>
        /// Quote key.
        /// </summary>
        public string Symbol
        {
            get
            {
                return _symbol;
            }

            internal set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// data source code
        /// </summary>
        public byte[] Source
        {
            get
            {
                return _source;
            }

            internal set
            {
                _source = value;
            }
        }

        /// <summary>
        /// numerical unit code
        /// </summary>
        public char Unitcode
        {
            get
            {
                return _unitcode;
            }

            internal set
            {
                _unitcode = value;
            }
        }

        /// <summary>
        /// last price
        /// </summary>
        public float Last
        {
            get
            {
                return _last;
            }

            internal set
            {
                _last = value;
            }
        }

        /// <summary>
        /// last trade size
        /// </summary>
        public uint LastSize
        {
            get
            {
                return _lastSize;
            }

            internal set
            {
                _lastSize = value;
            }
        }

        /// <summary>
        /// how much volume traded at last price
        /// </summary>
        public uint LastVolume
        {
            get
            {
                return _lastVolume;
            }

            internal set
            {
                _lastVolume = value;
            }
        }

        /// <summary>
        /// min movement of price
        /// </summary>
        public ushort Increment
        {
            get
            {
                return _increment;
            }

            internal set
            {
                _increment = value;
            }
        }

        /// <summary>
        /// date of most recent update
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _date;
            }

            internal set
            {
                _date = value;
            }
        }

        /// <summary>
        /// holds all prices and respective cumulative volume
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public Dictionary<float, uint> Values
        {
            get
            {
                return _values;
            }

            internal set
            {
                _values = value;
            }
        }

        /// <summary>
        /// Sets values to default and updates date, if needed 
        /// </summary>
        /// <param name="message"></param>
        internal void Rollover(Parser.Message message)
        {
            // A message day of 0 carries no date, so the stored day is kept and nothing is reset.
            int day = message.Day == 0 ? _date.Day : message.Day;

            // A new day clears last price, size, volume and the per-price totals before the new
            // trade is counted.
            if (day != _date.Day) // date change
            {
                _last = 0;
                _lastSize = 0;
                _lastVolume = 0;
                _values.Clear();

                // later day within the same month
                if (day > _date.Day)
                {
                    _date = new DateTime(_date.Year, _date.Month, day, _date.Hour, _date.Minute, _date.Second);
                }
                else
                {
                    // E.g. stored 31st, message day 1: month advances by one, then the day is set
                    // to 1; AddMonths also carries December into January of the next year.
                    _date = _date.AddMonths(1); // day wrapped into the next month
                    _date = new DateTime(_date.Year, _date.Month, day, _date.Hour, _date.Minute, _date.Second);
                }
            }
        }

        /// <summary>
        /// Updates the last price, adds volume to running total, keeps track of prices as they
        /// repeat or are added
        /// </summary>
        /// <param name="last"></param>
        /// <param name="size"></param>
        /// <param name="message"></param>
        internal void Update(float last, uint size, Parser.Message message)
        {
            // Rollover runs first so a trade on a new day is added to cleared totals rather than
            // the previous day's.
            Rollover(message);

            // Volume at the last price accumulates only while the price repeats; e.g. trades of 5
            // then 3 at 10.5 give 8, a trade of 2 at 11.0 then gives 2.
            _lastVolume = _last == last ? _lastVolume + size : size;

            _lastSize = size;
            _last = last;
            // Each price keeps a running total for the day; a new price starts at the trade size.
            if (_values.ContainsKey(last))
            {
                _values[last] += size;
            }
            else
            {
                _values.Add(last, size);
            }
        }

        /// <summary>
        /// Sets values within this object from a server update
        /// </summary>
        /// <param name="prices"></param>
        /// <param name="volumes"></param>
        internal void SetValues(float[] prices, uint[] volumes)
        {
            // The old values are replaced before filling, so if an add throws (e.g. a repeated
            // price) the dictionary keeps only the pairs added so far.
            try
            {
                _values = new Dictionary<float, uint>();
                // Pairs are taken up to the shorter array; e.g. 3 prices and 2 volumes give 2
                // entries.
                for (uint i = 0; i < prices.Length && i < volumes.Length; i++)
                {
                    _values.Add(prices[i], volumes[i]);
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed; they are only traced when Connection.TraceErrors is set.
                if (Connection.TraceErrors)
                {
                    Trace.TraceError("Error setting values in CumulativeVolume: {0}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Convenient function for formatting values.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public string FormatValue(float value, NumericFormat format)
        {
            return Quote.FormatValue(value, format, _unitcode);
        }
    }
}
