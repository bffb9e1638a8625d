namespace ValbeZa.IBDatafeed.TwsApi
{
    using System;
    using IBApi;

    /// <summary>
    /// Event class for the Connection.ConnectionClosed event.
    /// </summary>
    public class ConnectionClosedEventArgs : EventArgs
    {
        public ConnectionClosedEventArgs()
        {
        }
    }

    /// <summary>
    /// Event class for the Connection.Error event.
    /// Encapsulates ID, errorCode, errorMsg and exception.
    /// </summary>
    public class ErrMsgEventArgs : EventArgs
    {
        /// <param name="id">The ticker ID if benefits to a ticker or some special ID otherwise of the upstream request</param>
        /// <param name="exception">Exception thrown</param>
        public ErrMsgEventArgs(int id, int errorCode, string errorMsg, Exception exception)
        {
            ID = id;
            ErrorCode = errorCode;
            ErrorMsg = errorMsg;
            Exception = exception;
        }

        /// <summary>
        /// Fields are readonly so handlers cannot alter the event data seen by other subscribers.
        /// </summary>
        public readonly int ID;
        public readonly int ErrorCode;
        public readonly string ErrorMsg;
        public readonly Exception Exception;
    }

    /// <summary>
    /// Event class for the Connection.CommissionReport event.
    /// Encapsulates an IBApi.CommissionReport object.
    /// </summary>
    public class CommissionReportEventArgs : EventArgs
    {
        /// <param name="commissionReport"> The IBApi.CommissionReport object</param>
        public CommissionReportEventArgs(CommissionReport commissionReport)
        {
            CommissionReport = commissionReport;
        }

        /// <summary>
        /// The IBApi.CommissionReport object
        /// </summary>
        public readonly CommissionReport CommissionReport;
    }

    /// <summary>
    /// Event class for the Connection.Position event.
    /// Encapsulates account, contract, pos and avgCost.
    /// </summary>
    public class PositionEventArgs : EventArgs
    {
        /// <summary>
        /// Pos is a double because position sizes may be fractional; zero means the position is
        /// flat.
        /// </summary>
        public PositionEventArgs(string account, Contract contract, double pos, double avgCost)
        {
            Account = account;
            Contract = contract;
            Pos = pos;
            AvgCost = avgCost;
        }

        public readonly string Account;
        public readonly Contract Contract;
        public readonly double Pos;
        public readonly double AvgCost;

        /// <summary>
        /// Two position events are equal only when account, contract, size and average cost all
        /// match. A null Account or Contract on this instance throws instead of comparing.
        /// </summary>
        public override bool Equals(Object obj)
            => obj is PositionEventArgs args
                ? args.Account.Equals(Account)
                  && args.Contract.Equals(Contract)
                  && args.Pos.Equals(Pos)
                  && args.AvgCost.Equals(AvgCost)
                : false;

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
            => Account.GetHashCode() ^ Contract.GetHashCode() ^ Pos.GetHashCode() ^ AvgCost.GetHashCode();
    }

    /// <summary>
    /// Event class for the Connection.PositionEnd event.
    /// </summary>
    public class PositionEndEventArgs : EventArgs
    {
        public PositionEndEventArgs()
        {
        }
    }

    /// <summary>
    /// Event class for the Connection.AccountSummary event.
    /// Encapsulates reqId, account, tag, value and currency.
    /// </summary>
    public class AccountSummaryEventArgs : EventArgs
    {
        public AccountSummaryEventArgs(int reqId, string account, string tag, string value, string currency)
        {
            ReqId = reqId;
            Account = account;
            Tag = tag;
            Value = value;
            Currency = currency;
        }

        public readonly int ReqId;
        public readonly string Account;
        public readonly string Tag;
        public readonly string Value;
        public readonly string Currency;
    }

    /// <summary>
    /// Event class for the Connection.AccountSummaryEnd event.
    /// Encapsulates reqId.
    /// </summary>
    public class AccountSummaryEndEventArgs : EventArgs
    {
        public AccountSummaryEndEventArgs(int reqId)
        {
            ReqId = reqId;
        }

        public readonly int ReqId;
    }

    /// <summary>
    /// Event class for the Connection.MarketDataType event.
    /// Encapsulates reqId and marketDataType.
    /// </summary>
    public class MarketDataTypeEventArgs : EventArgs
    {
        public MarketDataTypeEventArgs(int reqId, int marketDataType)
        {
            ReqId = reqId;
            MarketDataType = marketDataType;
        }

        public readonly int ReqId;
        public readonly int MarketDataType;
    }

    /// <summary>
    /// Event class for the Connection.TickSnapshotEnd event.
    /// Encapsulates tickerId.
    /// </summary>
    public class TickSnapshotEndEventArgs : EventArgs
    {
        public TickSnapshotEndEventArgs(int tickerId)
        {
            TickerId = tickerId;
        }

        public readonly int TickerId;
    }

    /// <summary>
    /// Event class for the Connection.DeltaNeutralValidation event.
    /// Encapsulates reqId and underComp.
    /// </summary>
    public class DeltaNeutralValidationEventArgs : EventArgs
    {
        public DeltaNeutralValidationEventArgs(int reqId, DeltaNeutralContract underComp)
        {
            ReqId = reqId;
            UnderComp = underComp;
        }

        public readonly int ReqId;
        public readonly DeltaNeutralContract UnderComp;
    }

    /// <summary>
    /// Event class for the Connection.FundamentalData event.
    /// Encapsulates reqId and data.
    /// </summary>
    public class FundamentalDataEventArgs : EventArgs
    {
        public FundamentalDataEventArgs(int reqId, string data)
        {
            ReqId = reqId;
            Data = data;
        }

        public readonly int ReqId;
        public readonly string Data;
    }

    /// <summary>
    /// Event class for the Connection.CurrentTime event.
    /// Encapsulates time.
    /// </summary>
    public class CurrentTimeEventArgs : EventArgs
    {
        public CurrentTimeEventArgs(long time)
        {
            Time = time;
        }

        public readonly long Time;
    }

    /// <summary>
    /// Event class for the Connection.RealtimeBar event.
    /// Encapsulates reqId, time, open, high, low, close, volume, wap and count.
    /// </summary>
    public class RealtimeBarEventArgs : EventArgs
    {
        public RealtimeBarEventArgs(int reqId, long time, double open, double high, double low, double close, long volume, double wap, int count)
        {
            ReqId = reqId;
            Time = time;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
            Wap = wap;
            Count = count;
        }

        public readonly int ReqId;
        public readonly long Time;
        public readonly double Open;
        public readonly double High;
        public readonly double Low;
        public readonly double Close;
        public readonly long Volume;
        public readonly double Wap;
        public readonly int Count;
    }

    /// <summary>
    /// Event class for the Connection.ScannerDataEnd event.
    /// Encapsulates reqId.
    /// </summary>
    public class ScannerDataEndEventArgs : EventArgs
    {
        public ScannerDataEndEventArgs(int reqId)
        {
            ReqId = reqId;
        }

        public readonly int ReqId;
    }

    /// <summary>
    /// Event class for the Connection.ScannerData event.
    /// Encapsulates reqId, rank, contractDetails, distance, benchmark, projection and legsStr.
    /// </summary>
    public class ScannerDataEventArgs : EventArgs
    {
        public ScannerDataEventArgs(int reqId, int rank, ContractDetails contractDetails, string distance,
            string benchmark, string projection, string legsStr)
        {
            ReqId = reqId;
            Rank = rank;
            ContractDetails = contractDetails;
            Distance = distance;
            Benchmark = benchmark;
            Projection = projection;
            LegsStr = legsStr;
        }

        public readonly int ReqId;
        public readonly int Rank;
        public readonly ContractDetails ContractDetails;
        public readonly string Distance;
        public readonly string Benchmark;
        public readonly string Projection;
        public readonly string LegsStr;
    }

    /// <summary>
    /// Event class for the Connection.ScannerParameters event.
    /// Encapsulates xml.
    /// </summary>
    public class ScannerParametersEventArgs : EventArgs
    {
        public ScannerParametersEventArgs(string xml)
        {
            XML = xml;
        }

        public readonly string XML;
    }

    /// <summary>
    /// Event class for the Connection.HistoricalData event.
    /// Encapsulates reqId and bar.
    /// </summary>
    public class HistoricalDataEventArgs : EventArgs
    {
        public HistoricalDataEventArgs(int reqId, Bar bar)
        {
            ReqId = reqId;
            Bar = bar;
        }

        public readonly int ReqId;
        public readonly Bar Bar;
    }

    /// <summary>
    /// Event class for the Connection.HistoricalDataUpdate event.
    /// Encapsulates reqId and bar.
    /// </summary>
    public class HistoricalDataUpdateEventArgs : EventArgs
    {
        public HistoricalDataUpdateEventArgs(int reqId, Bar bar)
        {
            ReqId = reqId;
            Bar = bar;
        }

        public readonly int ReqId;
        public readonly Bar Bar;
    }

    /// <summary>
    /// Event class for the Connection.ReceiveFA event.
    /// Encapsulates faDataType and xml.
    /// </summary>
    public class ReceiveFAEventArgs : EventArgs
    {
        public ReceiveFAEventArgs(int faDataType, string xml)
        {
            FADataType = faDataType;
            FAXmlData = xml;
        }

        public readonly int FADataType;
        public readonly string FAXmlData;
    }
}
