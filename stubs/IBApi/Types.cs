// Stand-in for the TWS API's data types (079): plain carriers with the members 079 reads and writes.
using System.Collections.Generic;

namespace IBApi
{
    public class Contract
    {
        public int ConId { get; set; }
        public string Symbol { get; set; }
        public string SecType { get; set; }
        public string LastTradeDateOrContractMonth { get; set; }
        public double Strike { get; set; }
        public string Right { get; set; }
        public string Multiplier { get; set; }
        public string Exchange { get; set; }
        public string PrimaryExch { get; set; }
        public string Currency { get; set; }
        public string LocalSymbol { get; set; }
        public string TradingClass { get; set; }
        public bool IncludeExpired { get; set; }
        public List<ComboLeg> ComboLegs { get; set; }
    }

    public class ComboLeg
    {
        public int ConId { get; set; }
        public int Ratio { get; set; }
        public string Action { get; set; }
        public string Exchange { get; set; }
    }

    public class ContractDetails
    {
        public Contract Contract { get; set; } = new Contract();
        public string MarketName { get; set; }
        public double MinTick { get; set; }
        public string LongName { get; set; }
        public string ValidExchanges { get; set; }
        public string MarketRuleIds { get; set; }
        public string TimeZoneId { get; set; }
        public string TradingHours { get; set; }
        public string LiquidHours { get; set; }
        public string ContractMonth { get; set; }
        public string Industry { get; set; }
        public string Category { get; set; }
    }

    public class ContractDescription
    {
        public Contract Contract { get; set; }
        public string[] DerivativeSecTypes { get; set; }
    }

    public class DeltaNeutralContract
    {
        public int ConId { get; set; }
        public double Delta { get; set; }
        public double Price { get; set; }
    }

    public class Order
    {
        public int OrderId { get; set; }
        public int ClientId { get; set; }
        public int PermId { get; set; }
        public int ParentId { get; set; }
        public string Action { get; set; }
        public decimal TotalQuantity { get; set; }
        public string OrderType { get; set; }
        public double LmtPrice { get; set; }
        public double AuxPrice { get; set; }
        public string Tif { get; set; }
        public string Account { get; set; }
        public string OrderRef { get; set; }
        public bool Transmit { get; set; } = true;
        public bool OutsideRth { get; set; }
    }

    public class OrderState
    {
        public string Status { get; set; }
        public string Commission { get; set; }
        public string WarningText { get; set; }
    }

    public class Execution
    {
        public int OrderId { get; set; }
        public string ExecId { get; set; }
        public string Time { get; set; }
        public string AcctNumber { get; set; }
        public string Side { get; set; }
        public decimal Shares { get; set; }
        public double Price { get; set; }
        public int PermId { get; set; }
    }

    public class ExecutionFilter
    {
        public int ClientId { get; set; }
        public string AcctCode { get; set; }
        public string Time { get; set; }
        public string Symbol { get; set; }
    }

    public class CommissionReport
    {
        public string ExecId { get; set; }
        public double Commission { get; set; }
        public string Currency { get; set; }
        public double RealizedPNL { get; set; }
    }

    public class TagValue
    {
        public TagValue(string tag, string value)
        {
            Tag = tag;
            Value = value;
        }

        public string Tag { get; set; }
        public string Value { get; set; }
    }

    public class TickAttrib
    {
        public bool CanAutoExecute { get; set; }
        public bool PastLimit { get; set; }
        public bool PreOpen { get; set; }
    }

    public class TickAttribLast
    {
        public bool PastLimit { get; set; }
        public bool Unreported { get; set; }
    }

    public class TickAttribBidAsk
    {
        public bool BidPastLow { get; set; }
        public bool AskPastHigh { get; set; }
    }

    /// <summary>One bar: its time as the gateway writes it ("yyyyMMdd HH:mm:ss", or "yyyyMMdd" for days).</summary>
    public class Bar
    {
        public Bar(string time, double open, double high, double low, double close, decimal volume, int count, decimal wap)
        {
            Time = time;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
            Count = count;
            WAP = wap;
        }

        public string Time { get; }
        public double Open { get; }
        public double High { get; }
        public double Low { get; }
        public double Close { get; }
        public decimal Volume { get; }
        public int Count { get; }
        public decimal WAP { get; }
    }

    public class HistogramEntry
    {
        public double Price { get; set; }
        public decimal Size { get; set; }
    }

    public class HistoricalTick
    {
        public long Time { get; set; }
        public double Price { get; set; }
        public decimal Size { get; set; }
    }

    public class HistoricalTickBidAsk
    {
        public long Time { get; set; }
        public double PriceBid { get; set; }
        public double PriceAsk { get; set; }
        public decimal SizeBid { get; set; }
        public decimal SizeAsk { get; set; }
    }

    public class HistoricalTickLast
    {
        public long Time { get; set; }
        public double Price { get; set; }
        public decimal Size { get; set; }
        public string Exchange { get; set; }
    }

    public class HistoricalSession
    {
        public string StartDateTime { get; set; }
        public string EndDateTime { get; set; }
        public string RefDate { get; set; }
    }

    public class PriceIncrement
    {
        public double LowEdge { get; set; }
        public double Increment { get; set; }
    }

    public class SoftDollarTier
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string DisplayName { get; set; }
    }

    public class FamilyCode
    {
        public string AccountID { get; set; }
        public string FamilyCodeStr { get; set; }
    }

    public class NewsProvider
    {
        public string ProviderCode { get; set; }
        public string ProviderName { get; set; }
    }

    public class DepthMktDataDescription
    {
        public string Exchange { get; set; }
        public string SecType { get; set; }
    }
}
