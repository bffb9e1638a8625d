/*
 * Price alert record whose properties are set and read by other code; from them it supplies
 * AlertBase's message, event time and fired flag.
 */
using System;
using ValbeZa.Plugins;
using AlertPlugins;
using System.Collections.Generic;

namespace PriceAlertModels
{
    internal sealed class PriceAlert : AlertBase, IPriceAlert, IIndicatorAlert, IAlert
    {
        #region Properties


        public double Price { get; set; }

        public TriggerOnPriceType TriggerOn { get; set; }


        public PriceAlertQuotesProcessMode QuotesProcessMode { get; set; }


        public double LastPrice { get; set; }


        public string Reason { get; set; }


        public bool IsGlobal { get; set; }

        public string ChartId { get; set; }

        public PriceAlertState State { get; set; }

        public IInstrument Instrument { get; set; }

        public IList<ITradingOrder> OCOOrders { get; set; }

        public IList<IPriceAlert> OCOPriceAlerts { get; set; }

        public IList<ITradingOrder> IfDoneOrders { get; set; }

        #endregion

        /// <summary>
        /// With no Reason, symbol ABC and price 1.5 give "ABC 1.5"; with no instrument the null
        /// symbol concatenates as empty, giving " 1.5".
        /// </summary>
        public override string Message => string.IsNullOrEmpty(Reason) ? Instrument?.Symbol + " " + Price : Reason;

        public override DateTime EventDateTime => LastTriggerTime;

        /// <summary>
        /// True only in the Activated state; LastTriggerTime serves as the event time.
        /// </summary>
        public override bool Fired => State == PriceAlertState.Activated;      
    }
}
