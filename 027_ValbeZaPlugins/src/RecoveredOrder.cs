/*
 * Carries one order as read back from a broker or data feed. It holds the raw symbol, instrument
 * type, exchange and expiration text next to the resolved Instrument and a list of candidate
 * instruments. The order can be flagged as suspect and formatted at three levels of detail.
 */
using System;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Plugins
{
    public class RecoveredOrder : ICloneable
    {
        public bool HasSuspectData
        {
            // Suspect means nothing was filled and no data-feed data arrived, yet a raw symbol is
            // present.
            get { return FilledQuantity == 0 && DatafeedData == null && RawSymbol != null; }
        }

        public int Id;
        public string Name;
        public TimeFrame TimeFrame;
        public TriggerOnPriceType HitTrigger;
        public double AvgFillPrice;
        public object Tag;
        public DateTime CreationTime;
        public TradingOrderCustomData CustomData;
        public bool IsResubmitted;
        public bool WhatIf;
        public string OrderNumber;
        public Instrument Instrument;

        public DateTime LastChange;
        public double Price;
        public TimeInForce Tif;
        public int Quantity;
        public double StopPrice;
        public OrderType Type;
        public OrderMode Mode;
        public OrderDirection OrderDirection;
        public OrderState State;
        public int FilledQuantity;
        public DateTime Gtd;
        public string DatafeedData;
        public string DatafeedMessage;
        public string Account;
        public double Commission;
        public string ExecutionId;
        public IInstrument[] InstrumentCandidates;
        public bool IsOutOfRTH;
        public double Swap;

        public string RawSymbol;
        public InstrumentType RawInstrumentType;
        public string RawExchange;
        public string RawExpiration;
        public IRecoveredComboStrategy ComboStrategy;

        public RecoveredOrder() { }

        public RecoveredOrder(ITradingOrder order)
        {
            // Only IsOutOfRTH is taken from the order. Every other field keeps its default until
            // it is assigned.
            IsOutOfRTH = order.IsOutOfRTH;
        }

        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so the clone shares Instrument, CustomData,
            // Tag, ComboStrategy and the InstrumentCandidates array with the source.
            return MemberwiseClone();
        }

        public string ToShortString()
        {
            return $"#{OrderNumber}: {Instrument} {Quantity}/{OrderDirection} {Type}{(StopPrice > 0 ? "=" + StopPrice : "")} {Mode} {State}";
        }

        public string ToMediumString()
        {
            // Adds the filled quantity and price to the short form, each only when it is greater
            // than zero.
            return $"#{OrderNumber}: {Instrument} {Quantity}/{OrderDirection} {Type}{(StopPrice>0 ?"="+StopPrice:"")} {Mode} {State}{(FilledQuantity>0 ? $" (Filled: {FilledQuantity})" : "")}{(Price>0.0 ?$" Price: {Price}" : "")}";
        }

        public override string ToString()
        {
            // Extends the medium form with the data-feed message when one is set.
            return $"#{OrderNumber}: {Instrument} {Quantity}/{OrderDirection} {Type}{(StopPrice>0 ?"="+StopPrice:"")} {Mode} {State}{(FilledQuantity>0 ? $" (Filled: {FilledQuantity})" : "")}{(Price>0 ?$" Price: {Price}" : "")}{(DatafeedMessage!=null ? $" Message: {DatafeedMessage}" : "")}";
        }
    }
}
