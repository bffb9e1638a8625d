namespace MtApi5
{
    using System;

    using Newtonsoft.Json;

    public class Mt5Exception : Exception
    {
        public Mt5Exception(string message) : base(message)
        {
        }

        public Mt5Exception(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class Mt5ConnectionEventArgs : EventArgs
    {
        public Mt5ConnectionEventArgs(Mt5ConnectionState status, string message)
        {
            Status = status;
            ConnectionMessage = message;
        }

        public Mt5ConnectionState Status { get; }
        public string ConnectionMessage { get; }
    }

    /// <summary>One bar of the terminal's history: its time as a date and as seconds since 1970 (mt_time).</summary>
    public class MqlRates
    {
        public DateTime time { get; set; }
        public long mt_time { get; set; }
        public double open { get; set; }
        public double high { get; set; }
        public double low { get; set; }
        public double close { get; set; }
        public long tick_volume { get; set; }
        public int spread { get; set; }
        public long real_volume { get; set; }
    }

    /// <summary>The bar as the terminal's JSON carries it.</summary>
    public class MqlRates_t : MqlRates
    {
        public MqlRates ConvertToStruct() => this;
    }

    /// <summary>The account as the terminal's JSON carries it.</summary>
    public class MqlAccount_t_Ex : MqlAccount
    {
        public MqlAccount ConvertToStruct() => this;
    }

    /// <summary>The parameters of one symbol of the terminal.</summary>
    public class SymbolInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string Category { get; set; }
        public ENUM_SYMBOL_CALC_MODE Type { get; set; }
        public ENUM_SYMBOL_TRADE_MODE TradeMode { get; set; }
        public string BasisCurrency { get; set; }
        public string ProfitCurrency { get; set; }
        public double ContractSize { get; set; }
        public int Digits { get; set; }
        public double TickSize { get; set; }
        public double TickValue { get; set; }
        public double MarginInitial { get; set; }
        public double MinVolume { get; set; }
        public double MaxVolume { get; set; }
        public double MinVolumeStep { get; set; }
        public int TradeStopLevel { get; set; }
    }

    /// <summary>The symbol as the terminal's JSON carries it.</summary>
    public class SymbolInfo_t : SymbolInfo
    {
        public SymbolInfo ConvertToStruct() => this;
    }

    /// <summary>Times of the terminal: seconds since 1970, UTC.</summary>
    public static class Mt5TimeConverter
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime ConvertFromMtTime(double time) => Epoch.AddSeconds(time);

        public static long ConvertToMtTime(DateTime time) => (long)(time.ToUniversalTime() - Epoch).TotalSeconds;

        /// <summary>A time the terminal gives for a real event: after 1970 and before 3000, in seconds or milliseconds.</summary>
        public static bool IsValidUnixTime(double time, bool inMilliseconds = false) => time > 0 && time < (inMilliseconds ? 32503680000000d : 32503680000d);
    }
}
