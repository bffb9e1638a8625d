/*
 * Bundles accounts, orders, executions and trades into one XML-serializable object. Create fills
 * it from the live collections, and Restore appends its lists back into the caller's lists. The
 * XmlElement Order values fix the written sequence as accounts, orders, executions, then trades.
 * Whether accounts, orders and executions are stored at all depends on a preference read in
 * Create, while trades are always stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Helper.TradingManager.Accounts;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class TradingInfoSaveState
    {
        [ThreadStatic]
        private static TradingInfoSaveState instance;

        internal static TradingInfoSaveState Instanse => TradingInfoSaveState.instance;

        readonly Dictionary<int, Order> orderById = new Dictionary<int, Order>();
        Dictionary<int, Execution> executionById = new Dictionary<int, Execution>();
        List<Account> accounts;
        readonly Dictionary<int, OCOGroup> ocoGroups;
        readonly Dictionary<int, IfDoneGroup> ifDoneGroups;
        readonly Dictionary<int, OROGroup> oroGroups;
        readonly Dictionary<int, ComboStrategy> comboStrategies;
        List<Order> orders;
        List<Execution> executions;
        List<TradingTradeEx> trades;


        public TradingInfoSaveState() { }

        #region Serialized fields

        /// <summary>
        /// Accounts
        /// </summary>
        [XmlElement(Order = 1)]
        public List<Account> Accounts
        {
            get { return accounts; }
            set { accounts = value; }
        }

        [XmlIgnore]
        internal Dictionary<int, OCOGroup> OcoGroups => ocoGroups;

        [XmlIgnore]
        internal Dictionary<int, IfDoneGroup> IfDoneGroups => ifDoneGroups;

        [XmlIgnore]
        internal Dictionary<int, OROGroup> OroGroups => oroGroups;

        [XmlIgnore]
        internal Dictionary<int, ComboStrategy> ComboStrategies => comboStrategies;

        /// <summary>
        /// Orders
        /// </summary>
        [XmlElement(Order = 2)]
        public List<Order> Orders
        {
            get { return orders; }
            set { orders = value; }
        }

        /// <summary>
        /// Executions
        /// </summary>
        [XmlElement(Order = 3)]
        public List<Execution> Executions
        {
            get { return executions; }
            set { executions = value; }
        }

        /// <summary>
        /// Trades
        /// </summary>
        [XmlElement(Order = 4)]
        public List<TradingTradeEx> Trades
        {
            get { return trades; }
            set { trades = value; }
        }
        #endregion

        #region Non serialized fields

        /// <summary>
        /// These lookup tables are kept out of the XML and are separate objects from the Orders and
        /// Executions lists.
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, Order> OrderById => orderById;

        [XmlIgnore]
        public Dictionary<int, Execution> ExecutionById => executionById;
        #endregion

        #region Serialize & Restore

        /// <summary>
        /// Every element is cast to its concrete type (Order, Execution, TradingTradeEx), so any
        /// other implementation of the interfaces throws InvalidCastException when the lists are
        /// built.
        /// </summary>
        public static TradingInfoSaveState Create(IEnumerable<ITradingOrder> orders,
            IEnumerable<ITradingExecution> executions,
            IEnumerable<ITradingTradeEx> trades)
        {
            var infoSate = new TradingInfoSaveState();

            if (Core.PreferenceFactory.TradeManager.SaveOrdersAndAccounts)
            {
                // Collects the accounts referenced by the orders and trades without repeats. For
                // example, two orders on account A and one trade on account B give [A, B]. Each
                // account must be an Account or the cast throws.
                infoSate.Accounts = orders.Cast<Order>().Select(o => o.Account).Union(trades.Cast<TradingTradeEx>().Select(t => t.Account)).Distinct().Cast<Account>().ToList();
                infoSate.Orders = orders.Cast<Order>().ToList();
                infoSate.Executions = executions.Cast<Execution>().ToList();
            }
            // Trades are saved whatever the preference says.
            infoSate.Trades = trades.Cast<TradingTradeEx>().ToList();

            return infoSate;
        }

        /// <summary>
        /// Each list passed in must be non-null, since it is extended in place rather than
        /// replaced.
        /// </summary>
        public void Restore(ref List<ITradingOrder> orders, ref List<ITradingExecution> executions, ref List<ITradingTradeEx> trades)
        {
            // A bundle saved without orders or executions adds none of them
            // here. Contents are appended to the lists passed in, without removing duplicates.
            if (Orders != null)
                orders.AddRange(Orders);
            if (Executions != null)
                executions.AddRange(Executions);
            // Trades is appended without a null check. Create always sets it, and an empty list
            // adds nothing.
            trades.AddRange(Trades);
        }
        #endregion

    }
}
