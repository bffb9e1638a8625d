/*
 * Keeps trading orders by being a list of them, alongside its own list of price alerts, an Id and
 * a Name. Id and Name are saved as XML attributes; the alerts and the instrument ids are not. The
 * instrument list, the ids and the closed state are worked out from the current orders on every
 * read, so they follow any change to the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public abstract class OrdersGroup : List<ITradingOrder>, IOrdersGroup
    {
        private readonly IList<IPriceAlert> _priceAlerts;

        [XmlAttribute]
        public int Id { get; set; }

        [XmlIgnore]
        public IList<IPriceAlert> PriceAlerts
        {
            get { return _priceAlerts; }
        }

        /// <summary>
        /// The group's name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The ids of the instruments the group's orders are in, each once.
        /// </summary>
        [XmlIgnore]
        public List<int> SymbolsIds => AllInstruments().Select(i => i.Id).ToList();

        /// <summary>
        /// The instruments the group's orders are in, each once, in the orders' order.
        /// </summary>
        public IEnumerable<Instrument> AllInstruments()
        {
            // Orders without an instrument are skipped, and duplicates are dropped by the
            // instruments' own equality.
            return this.Select(o => o.Instrument).Where(i => i != null).Distinct();
        }

        protected void AddOrder(ITradingOrder order)
        {
            Add(order);
        }

        /// <summary>
        /// An empty group counts as closed, since All is true when there are no orders.
        /// </summary>
        [XmlIgnore()]
        public virtual bool IsClosed { get { return this.All(order => order.IsOrderClosed); } }
		
        #region Constructors
        /// <summary>
        /// Each constructor builds its own alert list, so PriceAlerts is never null.
        /// </summary>
        protected OrdersGroup() : base() { this._priceAlerts = new List<IPriceAlert>(); }
        protected OrdersGroup(int id) : base() { this.Id = id; this._priceAlerts = new List<IPriceAlert>(); }
        /// <summary>
        /// The copy shares the Id and the alert objects, but holds the alerts in a new list and
        /// starts with no orders and no Name.
        /// </summary>
        protected OrdersGroup(OrdersGroup ordersGroup) : base() 
        { 
            // copy members
            this.Id = ordersGroup.Id;
            this._priceAlerts = new List<IPriceAlert>(ordersGroup._priceAlerts);
        }
        #endregion // Constructors

        public override string ToString()
        {
            return this.Id + " " + string.Join(",", this.Select(x=>x.ToString()).ToArray());
        }
    }
}
