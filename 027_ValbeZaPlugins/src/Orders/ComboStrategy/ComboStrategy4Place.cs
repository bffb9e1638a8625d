/*
 * Groups a set of trading orders with one price and one quantity for placing together. All three
 * values are stored as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins.Orders.ComboStrategy
{
    public class ComboStrategy4Place : IComboStrategy4Place
    {
        private readonly IEnumerable<ITradingOrder> _orders;
        private readonly double _price;
        private readonly int _quantity;

        public IEnumerable<ITradingOrder> Orders
        {
            get { return _orders; }
        }

        public double Price
        {
            get { return _price; }
        }

        public int Quantity
        {
            get { return _quantity; }
        }

        public int Count
        {
            // Enumerates the stored sequence on every read, so a lazy query runs again each time
            // and its count may differ between reads.
            get { return _orders.Count(); }
        }

        public ComboStrategy4Place(IEnumerable<ITradingOrder> orders, double price, int quantity)
        {
            // Only the reference to the sequence is kept, so later changes to the source
            // collection show up here.
            this._orders = orders;
            this._price = price;
            this._quantity = quantity;
        }

        public override string ToString()
        {
            return base.ToString();
        }
    }
}
