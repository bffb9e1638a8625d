/*
 * Describes an order size as one of two serializable kinds: a fixed number of units, or a factor
 * applied to the account's cash balance. GetQuantity turns either kind into a unit count for an
 * instrument and account. ToXmlValue and FromXmlValue go through XmlQuantityConverter with the
 * invariant culture, and the XmlInclude and KnownType attributes let either subclass be stored
 * through the abstract base.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ValbeZa.Plugins.Datafeeds;

namespace ValbeZa.Plugins.Orders
{
    [XmlInclude(typeof(AbsoluteQuantity))]
    [XmlInclude(typeof(RelatedQuantity))]
    // ReSharper disable LocalizableElement
    [KnownType(typeof(AbsoluteQuantity))]
    [KnownType(typeof(RelatedQuantity))]
    public abstract class Quantity : ICloneable<Quantity>, ICloneable
    {
        public abstract int GetQuantity(IInstrument instrument, IAccount account);
        public string ToXmlValue()
        {
            return XmlQuantityConverter.ConvertToString(this,
                                                        CultureInfo.
                                                            InvariantCulture);
        }

        public static Quantity FromXmlValue(string value)
        {
            // A null or empty string gives null rather than a quantity.
            if (string.IsNullOrEmpty(value))
                return null;
            return
                XmlQuantityConverter.
                    ConvertFromString(value,
                                      CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsQuantityValid(int quantity)
        {
            // Only counts of 1 or more pass.
            return quantity > 0;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #region ICloneable<Quantity> Members

        public abstract Quantity Clone();

        #endregion
    }

    public class AbsoluteQuantity : Quantity
    {
        private int _value;

        [XmlAttribute]
        public int Value
        {
            get { return _value; }
            set
            {
                // Zero or negative values are ignored and the previous value is kept, so a new
                // AbsoluteQuantity stays at 0.
                if (IsQuantityValid(value))
                    _value = value;
            }
        }

        public AbsoluteQuantity()
        {
            this.Value = 0;
        }

        public AbsoluteQuantity(int value)
        {
            this.Value = value;
        }

        public override int GetQuantity(IInstrument instrument, IAccount account)
        {
            return Value;
        }

        #region ICloneable<Quantity> Members

        public override Quantity Clone()
        {
            return new AbsoluteQuantity(this.Value);
        }

        #endregion
    }

    public class RelatedQuantity : Quantity
    {
        private double _factor;

        [XmlAttribute]
        public double Factor
        {
            get { return _factor; }
            set
            {
                // Only values above 0 are stored, so NaN, zero and negatives are ignored and the
                // parameterless constructor leaves 0. Positive infinity passes.
                if (value > 0)
                    _factor = value;
            }
        }

        public RelatedQuantity()
        {
            this.Factor = 0.0;
        }

        public RelatedQuantity(double factor)
        {
            this.Factor = factor;
        }

        public RelatedQuantity(int quantity, IInstrument instrument, IAccount account)
        {
            // Reverses GetQuantity when the currencies match: quantity times tick value, divided
            // by the cash balance. For example, 3 × 10 / 1000 gives 0.03. A zero balance gives
            // infinity, which the setter keeps, or NaN, which it drops.
            double tickValue = instrument.PointValue * instrument.TickSize;
            double val = quantity*tickValue;

            this.Factor = val/account.GetValue(AccountItem.TotalCashBalance);
        }

        #region Overrides of Quantity

        /// <summary>
        /// Balance in instrument currency times factor, divided by the tick value and rounded to an
        /// int; with a balance of 1000, factor 0.03 and tick value 10 this gives 3.
        /// </summary>
        public override int GetQuantity(IInstrument instrument, IAccount account)
        {
            double unitValue = CalcUnitValue(instrument, account);
            return CalcQuantity(unitValue*this.Factor/(instrument.PointValue * instrument.TickSize));
        }

        private static double CalcUnitValue(IInstrument instrument, IAccount account)
        {
            var c1 = account.GetValue(AccountItem.TotalCashBalance);

            // Same currency skips conversion; otherwise the balance is scaled by the rate from the
            // account currency to the instrument currency.
            if (instrument.Currency == account.Currency)
                return c1;

            // The factor comes from the shared core instance and is cast to double before scaling,
            // so a balance of 1000 at factor 1.1 becomes 1100.
            var c2 = (double)CoreInstanse.Current.CurrenciesFactorsProvider.GetFactor(account.Currency, instrument.Currency);
            return c1*c2;
        }

        private static int CalcQuantity(double quant)
        {
            // Math.Round rounds halves to the nearest even number by default, so 2.5 becomes 2 and
            // 3.5 becomes 4.
            return (int)Math.Round(quant);
        }

        #endregion

        #region ICloneable<Quantity> Members

        public override Quantity Clone()
        {
            return new RelatedQuantity(this.Factor);
        }

        #endregion
    }
}
