/*
 * Holds one Tradier position read from JSON: id, symbol, quantity, cost basis and acquisition
 * date. Each property only stores and returns its backing field. TradierResponseMapper.MapPosition
 * turns it into a DatafeedPosition and derives the entry price as cost_basis divided by quantity.
 */
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Helpers;
using Newtonsoft.Json;
using System;

namespace ValbeZa.Tradier
{
    #region positions
    public class PositionDTO
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        private string _symbol;
        public string symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// A double, so fractional amounts can be held. MapPosition truncates it to int.
        /// </summary>
        private double _quantity;
        public double quantity
        {
            get { return _quantity; }
            set
            {
                _quantity = value;
            }
        }

        private double _cost_basis;
        public double cost_basis
        {
            get { return _cost_basis; }
            set
            {
                _cost_basis = value;
            }
        }

        /// <summary>
        /// Not nullable, so a position with no date set keeps DateTime.MinValue.
        /// </summary>
        private DateTime _date_acquired;
        public DateTime date_acquired
        {
            get { return _date_acquired; }
            set
            {
                _date_acquired = value;
            }
        }
    }
    #endregion
}
