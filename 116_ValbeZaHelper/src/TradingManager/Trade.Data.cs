using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// The rest of Trade: its construction, the entry order it was opened by and the values read from it.
    /// </summary>
    public sealed partial class Trade
    {
        /// <summary>
        /// The execution that closed the trade; null while it is open.
        /// </summary>
        [XmlIgnore]
        public ITradingExecution ExitTransaction { get; set; }

        /// <summary>
        /// The profit or loss the trade's closed quantity made.
        /// </summary>
        [XmlIgnore]
        public double RealizedProfitLoss
        {
            get { return ClosedProfitLoss; }
        }

        /// <summary>
        /// The currency of the trade's instrument, in which its profit and loss are counted.
        /// </summary>
        [XmlIgnore]
        public Currencies Currency
        {
            get { return Instrument != null ? Instrument.Currency : default(Currencies); }
        }

        private string _group;
        private string _name;
        private string _copiedFromSocialNetwork;
        private bool _needShareToSocialNetwork;

        public Trade() : base((ITradingManager)null)
        {
        }

        public Trade(ITradingManager manager) : base(manager)
        {
        }

        /// <summary>
        /// Number of the entry order, kept while the order itself isn't attached.
        /// </summary>
        [XmlIgnore]
        public string EntryOrderId { get; set; }

        [XmlAttribute]
        public string Comment { get; set; }

        /// <summary>
        /// When the trade was closed, as entered in the trade editor.
        /// </summary>
        [XmlAttribute]
        public System.DateTime ExitDate { get; set; }

        /// <summary>
        /// The order in which the trade is handled among others; the trade editor sets it.
        /// </summary>
        [XmlAttribute]
        public int Priority { get; set; }

        /// <summary>
        /// Whether the trade still takes part (is not switched off in the trade editor).
        /// </summary>
        [XmlAttribute]
        public bool Active { get; set; }

        /// <summary>
        /// A copy taken of the trade at one moment rather than the trade as it runs; statistics leave it out.
        /// </summary>
        [XmlIgnore]
        public bool IsSnapshotTrade { get; set; }

        private bool _isLong
        {
            get { return OriginType == PositionType.Long; }
        }

        private ITradingOrder MasterOrder
        {
            get { return EntryOrder; }
        }

        /// <summary>
        /// Attaches the entry order by its id and takes its name and custom data.
        /// </summary>
        private void LoadOrderData(ICore core)
        {
            int orderId;
            if (EntryOrder == null && core?.TradingManager != null && int.TryParse(EntryOrderId, out orderId))
                EntryOrder = core.TradingManager.GetOrder(orderId);
            if (EntryOrder == null)
                return;
            _name = EntryOrder.Name;
            _customData = EntryOrder.CustomData != null ? new TradingOrderCustomData(EntryOrder.CustomData) : null;
            _copiedFromSocialNetwork = EntryOrder.CopiedFromSocialNetwork;
            _needShareToSocialNetwork = EntryOrder.NeedShareToSocialNetwork;
            if (string.IsNullOrEmpty(EntryReason))
                EntryReason = EntryOrder.Name;
        }

        /// <summary>
        /// The account's size and currency at the time of the trade's last change.
        /// </summary>
        private void SetStateFromCalculations(ICore core)
        {
            if (Account == null)
                return;
            ExitAccountSize = Account.CashValue;
            ExitCurrency = Account.Currency;
        }
    }
}
