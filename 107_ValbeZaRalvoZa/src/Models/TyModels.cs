using System.Collections.Generic;

namespace ValbeZa.Helper.CommonModels
{
    // The trader challenge service's REST replies, with its JSON names.

    public class TyTokens
    {
        public string accessToken { get; set; }
        public string refreshToken { get; set; }
    }

    public class TyAccountBalance
    {
        public double balance { get; set; }
    }

    public class TyAccountPosition
    {
        public string positionID { get; set; }
        public string subAccountID { get; set; }
        public string accountId { get; set; }
        public string ticker { get; set; }
        public int side { get; set; }
        public double price { get; set; }
        public double volume { get; set; }
        public double stopLoss { get; set; }
        public double takeProfit { get; set; }
        public long openAt { get; set; }
    }

    public class TyAccountResult
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public TyAccountBalance account { get; set; }
        public List<TyAccountPosition> positions { get; set; }
    }

    public class TyAccountInfo
    {
        public TyAccountResult result { get; set; }
    }

    public class TySubAccountClose
    {
        public TyAccountResult result { get; set; }
    }

    public class TyOrder
    {
        public string accountId { get; set; }
        public string orderId { get; set; }
    }

    public class VirtualAccountOrders
    {
        public int count { get; set; }
        public List<TyOrder> orders { get; set; }
    }

    public class TyTraderOrder
    {
        public int id { get; set; }
        public int visibilityID { get; set; }
        public string subAccountID { get; set; }
        public string ticker { get; set; }
        public int type { get; set; }
        public int side { get; set; }
        public double volume { get; set; }
        public double price { get; set; }
        public double stopLoss { get; set; }
        public double takeProfit { get; set; }
        public long openAt { get; set; }
    }

    public class TyTraderOrderResult
    {
        public List<TyTraderOrder> result { get; set; }
    }

    public class TyPositionCalc
    {
        public double profit { get; set; }
    }

    public class TyOpenPosition
    {
        public string refno { get; set; }
        public string accountId { get; set; }
        public string ticker { get; set; }
        public int side { get; set; }
        public double price { get; set; }
        public double volume { get; set; }
        public long openAt { get; set; }
        public TyPositionCalc calc { get; set; }
    }

    public class VirtualAccountOpenPositions
    {
        public List<TyOpenPosition> positions { get; set; }
    }

    public class TyInstrumentResult
    {
        public string calendarTicker { get; set; }
    }
}
