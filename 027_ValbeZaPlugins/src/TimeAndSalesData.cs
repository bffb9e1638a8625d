/*
 * A read-only record of one trade print: its instrument, time, price, quantity and the price kind
 * it hit. ToString and GetHashCode read these fields, and nothing changes them after construction.
 */
namespace ValbeZa.Plugins
{
    using System;
    using Instruments;

    public class TimeAndSalesData
    {
        private readonly IInstrument _instrument;
        private readonly DateTime _time;
        private readonly PriceKind _priceKind;
        private readonly double _price;
        private readonly int _quantity;

        public IInstrument Instrument
        {
            get { return (_instrument); }
        }

        public PriceKind Kind
        {
            get { return (_priceKind); }
        }

        public DateTime Time
        {
            get { return (_time); }
        }

        public double Price
        {
            get { return _price; }
        }

        public int Quantity
        {
            get { return _quantity; }
        }

        /// <summary>
        /// The volume argument is stored as Quantity.
        /// </summary>
        public TimeAndSalesData(IInstrument instrument, DateTime time, double price, int volume, PriceKind priceKind)
        {
            _instrument = instrument;
            _priceKind = priceKind;
            _time = time;
            _quantity = volume;
            _price = price;
        }

        public override string ToString()
        {
            var direction = "";


            // For example, price 101.5 with quantity 200 at the ask prints "101.5:200 +". Bid
            // prints " -", and any other kind gets no suffix.
            if (_priceKind == PriceKind.Ask)
                direction = " +";
            if (_priceKind == PriceKind.Bid)
                direction = " -";

            return (_price + ":" + _quantity + direction);
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Each field's hash is folded in as hash * 23 + field, starting from 17. Quantity
                // is left out, so records that differ only in quantity hash alike. A null
                // instrument throws at the next line.
                int hash = 17;

                hash = hash * 23 + _instrument.GetHashCode();
                hash = hash * 23 + _time.GetHashCode();
                hash = hash * 23 + _price.GetHashCode();
                hash = hash * 23 + _priceKind.GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            return true;
        }
    }
}
