/*
 * Describes one held position: instrument, position type, last change time, quantity, price,
 * account and swap. Positions can be built from values or from another position, copied in place,
 * and compared by value across all seven properties.
 */
using System;

namespace ValbeZa.Plugins
{
    public class DatafeedPosition
    {
        public Instrument Instrument { get; set; }

        public PositionType Type { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public int Quantity { get; set; }

        public double Price { get; set; }

        public string Account { get; set; }

        public double Swap { get; set; }

        public DatafeedPosition ()
        {
        }

        /// <summary>
        /// Swap is not a parameter, so a position built here keeps Swap at its default of 0.
        /// </summary>
        public DatafeedPosition (Instrument instrument, PositionType type, DateTime lastChanged, int quantity, double price, string account)
        {
            Instrument = instrument;
            Type = type;
            LastChangeDateTime = lastChanged;
            Quantity = quantity;
            Price = price;
            Account = account;
        }

        /// <summary>
        /// Delegates to Copy, so this constructor and Copy always transfer the same seven
        /// properties.
        /// </summary>
        public DatafeedPosition (DatafeedPosition other)
        {
            Copy(other, this);
        }

        /// <summary>
        /// Static object.Equals treats two null Instruments as equal. double.Equals treats NaN as
        /// equal to NaN, while == would not. Account uses ordinal string equality, so "A1" and "a1"
        /// differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DatafeedPosition;
            if (other == null)
                return false;
            return Equals(Instrument, other.Instrument) && Equals(Type, other.Type)
                && LastChangeDateTime == other.LastChangeDateTime && Quantity == other.Quantity
                && Price.Equals(other.Price) && Account == other.Account && Swap.Equals(other.Swap);
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString ()
        {
            return null;
        }

        public string ToLongString ()
        {
            return null;
        }

        /// <summary>
        /// Assigns all seven properties from one position onto another and overwrites whatever the
        /// target held. A null argument throws NullReferenceException on the first property access.
        /// </summary>
        public static void Copy (DatafeedPosition from, DatafeedPosition to)
        {
            to.Instrument = from.Instrument;
            to.Type = from.Type;
            to.LastChangeDateTime = from.LastChangeDateTime;
            to.Quantity = from.Quantity;
            to.Price = from.Price;
            to.Account = from.Account;
            to.Swap = from.Swap;
        }
    }
}
