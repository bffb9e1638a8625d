/*
 * Carries one open position: ticket, account, symbol, direction, and its price, swap, volume and
 * profit figures. Json.NET builds it through the marked constructor, which takes the five numeric
 * values as strings. Each is parsed with invariant culture, and null or unparsable text becomes 0
 * instead of an error. Ticket, account, symbol, type and update time are not constructor
 * parameters, so Json.NET fills them afterward through their setters.
 */
namespace MtApi5
{
    using System;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [JsonObject]
    public class MqlPosition
    {
        private long _ticket;
        private string _account;
        private string _symbol;
        private ENUM_POSITION_TYPE _type;
        private long _lastUpdate;
        private double _price;
        private double _swap;
        private double _volume;
        private double _profitLoss;
        private double _currentPrice;

        /// <summary>
        /// Json.NET matches these parameters to JSON keys by name. A key missing from the JSON
        /// reaches here as null and ends up as 0.
        /// </summary>
        [JsonConstructor]
        public MqlPosition(string Price, string Swap, string Volume, string CurrentPrice, string ProfitLoss)
        {
            _price = TryParseDouble(Price);
            _swap = TryParseDouble(Swap);
            _volume = TryParseDouble(Volume);
            _currentPrice = TryParseDouble(CurrentPrice);
            _profitLoss = TryParseDouble(ProfitLoss);
        }

        /// <summary>
        /// Float style with invariant culture means "1.5" gives 1.5 and "1e3" gives 1000 on any
        /// machine. "1,5", "" or "abc" give 0, and a failed parse cannot be told apart from a real
        /// zero.
        /// </summary>
        private static double TryParseDouble(string value)
        {
            // Null short-circuits to 0 before parsing is attempted.
            if (value == null) return 0;
            double result;
            return double.TryParse(value, System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public long Ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }

        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public ENUM_POSITION_TYPE Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public long LastUpdated
        {
            get { return _lastUpdate; }
            set { _lastUpdate = value; }
        }

        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        public double Swap
        {
            get { return _swap; }
            set { _swap = value; }
        }

        public double Volume
        {
            get { return _volume; }
            set { _volume = value; }
        }

        public double ProfitLoss
        {
            get { return _profitLoss; }
            set { _profitLoss = value; }
        }

        public double CurrentPrice
        {
            get { return _currentPrice; }
            set { _currentPrice = value; }
        }
    }
}
