/*
 * Describes an order price as one of two serializable kinds: a fixed value, or an offset in ticks
 * from a base price. The XmlInclude and KnownType attributes let serializers store either kind
 * through the abstract base. Each kind's Clone builds a new object of that kind, and the
 * non-generic Clone forwards to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Orders
{
    [XmlInclude(typeof(FixedPrice))]
    [XmlInclude(typeof(TicksRelatedPrice))]
    // ReSharper disable LocalizableElement
    [KnownType(typeof(FixedPrice))]
    [KnownType(typeof(TicksRelatedPrice))]
    public abstract class Price : ICloneable<Price>, ICloneable
    {
        public abstract double GetPrice(IInstrument instrument, double basePrice, double tickSize, ICore core);

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsPriceValid(double price)
        {
            // Only strictly positive prices pass; zero, negatives and NaN fail.
            return price > 0;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #region ICloneable<Price> Members

        public abstract Price Clone();

        #endregion
    }

    public class FixedPrice : Price
    {
        private double _price;

        [XmlAttribute]
        public double Price
        {
            get { return _price; }
            set
            {
                // An invalid value is ignored and the previous price is kept. Because 0.0 is
                // rejected, the parameterless constructor leaves the price at its default of 0.
                if (IsPriceValid(value))
                    _price = value;
            }
        }

        public FixedPrice()
        {
            this.Price = 0.0;
        }

        public FixedPrice(double price)
        {
            this.Price = price;
        }

        public override double GetPrice(IInstrument instrument, double basePrice, double tickSize, ICore core)
        {
            return Price;
        }

        #region ICloneable<Price> Members

        public override Price Clone()
        {
            return new FixedPrice(this.Price);
        }

        #endregion
    }

    public class TicksRelatedPrice : Price
    {
        private double _ticks;

        [XmlAttribute]
        public double Ticks
        {
            get { return _ticks; }
            set
            {
                // NaN is ignored and the old tick count kept; negatives and infinities are
                // accepted.
                if (!double.IsNaN(value))
                    _ticks = value;
            }
        }

        public TicksRelatedPrice()
        {
            this.Ticks = 0.0;
        }

        public TicksRelatedPrice(double ticks)
        {
            this.Ticks = ticks;
        }

        public TicksRelatedPrice(double price, double basePrice, double tickSize, IInstrument instrument)
        {
            double ticks = 0.0;

            // The tick count is the price distance divided by the instrument's tick size, for
            // example (101.5 − 100) / 0.25 = 6. A tick size of 0 or less gives 0 ticks.
            if (instrument.TickSize > 0)
            {
                ticks = (price - basePrice) / instrument.TickSize;
            }

            this.Ticks = ticks;
        }

        public override double GetPrice(IInstrument instrument, double basePrice, double tickSize, ICore core)
        {
            // Example: base 100 with 6 ticks of size 0.25 gives 101.5.
            return basePrice + Ticks * tickSize;
        }

        #region ICloneable<Price> Members

        public override Price Clone()
        {
            return new TicksRelatedPrice(this.Ticks);
        }

        #endregion
    }
}
