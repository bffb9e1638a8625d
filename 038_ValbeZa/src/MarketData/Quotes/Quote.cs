/*
 * Holds one quote as Json.NET reads it: the public properties Category, symbol, price, Date and
 * Open are filled from JSON, three of them through explicit key names. The other values live in
 * private fields reached through paired Get and Set methods, which Json.NET's default contract
 * does not bind, so they change only through calls to the setters.
 */
using Newtonsoft.Json;

namespace MarketData.Quotes
{
    internal class Quote
    {
        /// <summary>
        /// Backing stores for the Get/Set pairs below; none is tied to a JSON key.
        /// </summary>
        private char side;
        private int quantity;
        private long timestamp;
        private double high;
        private int lots;
        private char status;
        private long sequence;
        private double volume;
        private int shares;
        private char venue;
        private long expiry;
        private double openingPrice;
        private double close;
        private double bid;
        private double ask;

        /// <summary>
        /// The JSON key "type" fills Category, so the property name differs from the key in the
        /// data.
        /// </summary>
        [JsonProperty("type")]
        public string Category { get; set; }
        public string symbol { get; set; }

        public char GetSide() => side;
        public void SetSide(char value) => side = value;

        public double price { get; set; }

        public int GetQuantity() => quantity;
        public void SetQuantity(int value) => quantity = value;

        public long GetTimestamp() => timestamp;
        public void SetTimestamp(long value) => timestamp = value;

        [JsonProperty("date")]
        public long Date { get; set; }

        public double GetHigh() => high;
        public void SetHigh(double value) => high = value;

        public int GetLots() => lots;
        public void SetLots(int value) => lots = value;

        public char GetStatus() => status;
        public void SetStatus(char value) => status = value;

        public long GetSequence() => sequence;
        public void SetSequence(long value) => sequence = value;

        public double GetVolume() => volume;
        public void SetVolume(double value) => volume = value;

        public int GetShares() => shares;
        public void SetShares(int value) => shares = value;

        public char GetVenue() => venue;
        public void SetVenue(char value) => venue = value;

        public long GetExpiry() => expiry;
        public void SetExpiry(long value) => expiry = value;

        [JsonProperty("open")]
        public double Open { get; set; }

        /// <summary>
        /// These read and write openingPrice, not the Open property above, so a value read from the
        /// "open" key is not returned by GetOpen.
        /// </summary>
        public double GetOpen() => openingPrice;
        public void SetOpen(double value) => openingPrice = value;

        public double GetClose() => close;
        public void SetClose(double value) => close = value;

        public double GetBid() => bid;
        public void SetBid(double value) => bid = value;

        public double GetAsk() => ask;
        public void SetAsk(double value) => ask = value;
    }
}
