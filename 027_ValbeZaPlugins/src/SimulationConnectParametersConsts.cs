namespace ValbeZa.Plugins {

    /// <summary>
    /// A collection of un-dynamic parameter names needed to create
    /// and initialize an <see cref="IBroker"/> instance.
    /// </summary>
    public static class SimulationConnectParametersConsts {
        /// <summary>
        /// The currency of the broker account.
        /// </summary>
        public const string Currency = "Currency";

        /// <summary>
        /// The cash value.
        /// </summary>
        public const string CashValue = "CashValue";

        /// <summary>
        /// The buying power factor of the account.
        /// </summary>
        public const string BuyingPowerFactor = "BuyingPowerFactor";

        /// <summary>
        /// The indicator value which shows whether the price change in sim must achieved by 
        /// shift of last, or by shift of corresponding Ask or Bid.
        /// </summary>
        public const string ChangeValues = "ChangeValues";

        /// <summary>
        /// The indicator value which shows whether the execution in sim must performed on Bid/Ask or on Last.
        /// </summary>
        public const string TriggerOn = "TriggerOn";

        /// <summary>
        /// Value of Triggering on Last price by execution.
        /// </summary>
        public const int TriggerOnLast = 0;

        /// <summary>
        /// Value of Triggering on Bid/Ask price by execution.
        /// </summary>
        public const int TriggerOnAskBid = 1;

        /// <summary>
        /// The stock min commission.
        /// </summary>
        public const string StockMinCommission = "StockMinCommission";

        /// <summary>
        /// The feature min commission.
        /// </summary>
        public const string FeatureMinCommission = "FeatureMinCommission";

       /// <summary>
       /// The currency min commission.
       /// </summary>
        public const string CurrencyMinCommission = "CurrencyMinCommission";

        /// <summary>
        /// The cfd min commission.
        /// </summary>
        public const string CfdMinCommission = "CfdMinCommission";

        /// <summary>
        /// The stock commission amount per unit.
        /// </summary>
        public const string StockCommissionAmountPerUnit = "StockCommissionAmountPerUnit";

        /// <summary>
        /// The feature commission amount per unit.
        /// </summary>
        public const string FeatureCommissionAmountPerUnit = "FeatureCommissionAmountPerUnit";

        /// <summary>
        /// The currency commission amount per unit.
        /// </summary>
        public const string CurrencyCommissionAmountPerUnit = "CurrencyCommissionAmountPerUnit";

        /// <summary>
        /// The cfd commission amount per unit.
        /// </summary>
        public const string CfdCommissionAmountPerUnit = "CfdCommissionAmountPerUnit";
    }
}
