namespace MtApi5
{
    using System;

    using Newtonsoft.Json;

    /// <summary>One tick of the terminal; time as a date, time_msc in milliseconds since 1970.</summary>
    public class MqlTick
    {
        public DateTime time { get; set; }
        public double bid { get; set; }
        public double ask { get; set; }
        public double last { get; set; }
        public long volume { get; set; }
        public long time_msc { get; set; }
        public long MtTime { get; set; }
        public long volume_real { get; set; }
    }

    public class MqlTick_t : MqlTick
    {
        public MqlTick ConvertToStruct() => this;
    }

    /// <summary>A trade request to the terminal: deal, pending order, modification or removal.</summary>
    public class MqlTradeRequest
    {
        public ENUM_TRADE_REQUEST_ACTIONS Action { get; set; }
        public ulong Magic { get; set; }
        public ulong Order { get; set; }
        public string Symbol { get; set; }
        public double Volume { get; set; }
        public double Price { get; set; }
        public double Stoplimit { get; set; }
        public double Sl { get; set; }
        public double Tp { get; set; }
        public ulong Deviation { get; set; }
        public ENUM_ORDER_TYPE Type { get; set; }
        public ENUM_ORDER_TYPE_FILLING Type_filling { get; set; }
        public ENUM_ORDER_TYPE_TIME Type_time { get; set; }
        public DateTime Expiration { get; set; }
        public string Comment { get; set; }
        public ulong Position { get; set; }
    }

    public class MqlTradeRequest_t_Ex : MqlTradeRequest
    {
        public MqlTradeRequest ConvertToStruct() => this;
    }

    /// <summary>The terminal's answer to a trade request.</summary>
    public class MqlTradeResult
    {
        public ENUM_TRADE_RETCODE Retcode { get; set; }
        public ulong Deal { get; set; }
        public ulong Order { get; set; }
        public double Volume { get; set; }
        public double Price { get; set; }
        public string Comment { get; set; }
    }

    public class MqlTradeResult_t_Ex : MqlTradeResult
    {
        public MqlTradeResult ConvertToStruct() => this;
    }

    public class MqlBookInfo_t : MqlBookInfo
    {
        public MqlBookInfo ConvertToStruct() => this;
    }

    /// <summary>The order as the terminal's JSON carries it: its amounts as text, read by MqlOrder.</summary>
    public class MqlOrder_t : MqlOrder
    {
        [JsonConstructor]
        public MqlOrder_t(string Price, string PriceCurrent, string StopPrice, string FilledPrice, string VolumeInitial,
            string VolumeCurrent, string Swap, string Commission, string Fee)
            : base(Price, PriceCurrent, StopPrice, FilledPrice, VolumeInitial, VolumeCurrent, Swap, Commission, Fee)
        {
        }

        public MqlOrder ConvertToStruct() => this;
    }

    /// <summary>The position as the terminal's JSON carries it: its amounts as text, read by MqlPosition.</summary>
    public class MqlPosition_t : MqlPosition
    {
        [JsonConstructor]
        public MqlPosition_t(string Price, string Swap, string Volume, string CurrentPrice, string ProfitLoss)
            : base(Price, Swap, Volume, CurrentPrice, ProfitLoss)
        {
        }

        public MqlPosition ConvertToStruct() => this;
    }

    /// <summary>An expert's input parameter.</summary>
    public class MqlParam
    {
        public string DataType { get; set; }
        public long IntegerValue { get; set; }
        public double DoubleValue { get; set; }
        public string StringValue { get; set; }
    }

    public class MqlParam_t : MqlParam
    {
        public MqlParam ConvertToStruct() => this;
    }

    /// <summary>A picture of the terminal's chart: its size and pixels.</summary>
    public class MqlApiBitmap
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public uint[] Pixels { get; set; }
    }

    /// <summary>A time as the terminal's JSON carries it: seconds since 1970.</summary>
    public class DateTime_t
    {
        public long Value { get; set; }

        public DateTime ConvertToStruct() => Mt5TimeConverter.ConvertFromMtTime(Value);
    }
}
