/*
 * Extends OrderSetup with four status flags, each written as an XML attribute and as a JSON
 * property under an explicit camel-case name. It also builds such setups from trading orders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins.Attributes;
using Newtonsoft.Json;

namespace ValbeZa.Plugins.Orders
{
    public class OrderInfo : OrderSetup
    {
        /// <summary>
        /// Backing fields for the flags below; all of them start false.
        /// </summary>
        private bool _isProposal;
        private bool _isPending;
        private bool _isAutomated;
        private bool _isManuallyConfirmable;

        [XmlAttribute]
        [JsonProperty("isProposal")]
        public bool IsProposal
        {
            get { return _isProposal; }
            set { _isProposal = value; }
        }

        [XmlAttribute]
        [JsonProperty("isPending")]
        public bool IsPending
        {
            get { return _isPending; }
            set { _isPending = value; }
        }

        [XmlAttribute]
        [JsonProperty("isAutomated")]
        public bool IsAutomated
        {
            get { return _isAutomated; }
            set { _isAutomated = value; }
        }

        [XmlAttribute]
        [JsonProperty("isManuallyConfirmable")]
        public bool IsManuallyConfirmable
        {
            get { return _isManuallyConfirmable; }
            set { _isManuallyConfirmable = value; }
        }

        /// <summary>
        /// The setups of the orders as they stand: id, name, direction, type, mode, time in force, quantity and
        /// prices (a price of 0, as an order type without it has, stays unset); a proposal stays one.
        /// </summary>
        public static IEnumerable<OrderInfo> Create(IEnumerable<ITradingOrder> orders)
        {
            // ToList runs the projection once, so the returned sequence is a fixed snapshot and
            // enumerating it again does not reread the orders. A null orders argument throws from
            // Select. A negative price is also left unset, because the test is > 0. Create leaves
            // IsAutomated and IsManuallyConfirmable at false.
            return orders.Select(o => new OrderInfo
            {
                Id = o.Id,
                Name = o.Name,
                OrderDirection = o.OrderDirection,
                Type = o.Type,
                Mode = o.Mode,
                Tif = o.Tif,
                Quantity = new AbsoluteQuantity(o.Quantity),
                Price = o.Price > 0 ? new FixedPrice(o.Price) : null,
                StopPrice = o.StopPrice > 0 ? new FixedPrice(o.StopPrice) : null,
                IsProposal = o.IsProposal,
                IsPending = o.IsPending
            }).ToList();
        }

        #region FillData

        public override void FillData(ITradingOrder order, double basePrice, double tickSize, bool isFixedPrice, bool isFixedVolume)
        {
        }
        #endregion
    }
}
