/*
 * Holds the state of one order as Newtonsoft.Json reads it, including the deals that filled it as
 * an array of MqlExecution. As in MqlExecution, the nine price, volume and money amounts come in
 * as strings and are parsed to doubles in the constructor. Every other value is set through its
 * property after construction. Enum fields start from fixed values, so an order whose JSON leaves
 * them out still reports a state, type, time policy, reason and return code. Beyond parsing, each
 * property just reads and writes its backing field.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace MtApi5
{
    /// <summary>
    /// Makes Newtonsoft.Json treat the class as a JSON object whose public properties are read and
    /// written by name, with the constructor below supplying the numeric ones.
    /// </summary>
    [JsonObject]
    public class MqlOrder
    {
        private long localOrderId;
        public long LocalOrderId
        {
            get
            {
                return localOrderId;
            }
            set
            {
                localOrderId = value;
            }
        }
        private ulong orderTicket;
        public ulong OrderTicket
        {
            get
            {
                return orderTicket;
            }
            set
            {
                orderTicket = value;
            }
        }
        /// <summary>
        /// Reported until the JSON supplies OrderState, so a newly built object reads as just
        /// started.
        /// </summary>
        private ENUM_ORDER_STATE orderState = ENUM_ORDER_STATE.ORDER_STATE_STARTED;
        public ENUM_ORDER_STATE OrderState
        {
            get
            {
                return orderState;
            }
            set
            {
                orderState = value;
            }
        }
        private string account;
        public string Account
        {
            get
            {
                return account;
            }
            set
            {
                account = value;
            }
        }
        private string symbol;
        public string Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }
        private string comment;
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }
        /// <summary>
        /// Starts as the placed return code rather than an error code, so an order whose JSON omits
        /// RejectReason does not look rejected; ReasonDesc stays null in that case.
        /// </summary>
        private ENUM_TRADE_RETCODE rejectReason = ENUM_TRADE_RETCODE.TRADE_RETCODE_PLACED;
        public ENUM_TRADE_RETCODE RejectReason
        {
            get
            {
                return rejectReason;
            }
            set
            {
                rejectReason = value;
            }
        }
        private string reasonDesc;
        public string ReasonDesc
        {
            get
            {
                return reasonDesc;
            }
            set
            {
                reasonDesc = value;
            }
        }
        private double volumeInitial;
        public double VolumeInitial
        {
            get
            {
                return volumeInitial;
            }
            set
            {
                volumeInitial = value;
            }
        }
        private double volumeCurrent;
        public double VolumeCurrent
        {
            get
            {
                return volumeCurrent;
            }
            set
            {
                volumeCurrent = value;
            }
        }
        private double filledPrice;
        public double FilledPrice
        {
            get
            {
                return filledPrice;
            }
            set
            {
                filledPrice = value;
            }
        }
        private double price;
        public double Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        private double priceCurrent;
        public double PriceCurrent
        {
            get
            {
                return priceCurrent;
            }
            set
            {
                priceCurrent = value;
            }
        }
        private double stopPrice;
        public double StopPrice
        {
            get
            {
                return stopPrice;
            }
            set
            {
                stopPrice = value;
            }
        }
        private double swap;
        public double Swap
        {
            get
            {
                return swap;
            }
            set
            {
                swap = value;
            }
        }
        private double commission;
        public double Commission
        {
            get
            {
                return commission;
            }
            set
            {
                commission = value;
            }
        }
        private double fee;
        public double Fee
        {
            get
            {
                return fee;
            }
            set
            {
                fee = value;
            }
        }
        private long gtd;
        public long Gtd
        {
            get
            {
                return gtd;
            }
            set
            {
                gtd = value;
            }
        }
        /// <summary>
        /// Good-till-cancelled unless the JSON says otherwise; Gtd is kept alongside, but nothing
        /// in this class checks that the two agree.
        /// </summary>
        private ENUM_ORDER_TYPE_TIME orderTypeTime = ENUM_ORDER_TYPE_TIME.ORDER_TIME_GTC;
        public ENUM_ORDER_TYPE_TIME OrderTypeTime
        {
            get
            {
                return orderTypeTime;
            }
            set
            {
                orderTypeTime = value;
            }
        }
        private long lastChange;
        public long LastChange
        {
            get
            {
                return lastChange;
            }
            set
            {
                lastChange = value;
            }
        }
        private long creationTime;
        public long CreationTime
        {
            get
            {
                return creationTime;
            }
            set
            {
                creationTime = value;
            }
        }
        /// <summary>
        /// A buy order is assumed when OrderType is absent.
        /// </summary>
        private ENUM_ORDER_TYPE orderType = ENUM_ORDER_TYPE.ORDER_TYPE_BUY;
        public ENUM_ORDER_TYPE OrderType
        {
            get
            {
                return orderType;
            }
            set
            {
                orderType = value;
            }
        }
        /// <summary>
        /// The client reason is reported when OrderReason is absent.
        /// </summary>
        private ENUM_ORDER_REASON orderReason = ENUM_ORDER_REASON.ORDER_REASON_CLIENT;
        public ENUM_ORDER_REASON OrderReason
        {
            get
            {
                return orderReason;
            }
            set
            {
                orderReason = value;
            }
        }
        /// <summary>
        /// Signed here, while MqlExecution stores its PositionTicket as ulong, so moving a value
        /// between the two needs an explicit conversion.
        /// </summary>
        private long positionTicket;
        public long PositionTicket
        {
            get
            {
                return positionTicket;
            }
            set
            {
                positionTicket = value;
            }
        }
        /// <summary>
        /// Each element is built through MqlExecution's own JSON constructor. The array stays null,
        /// not empty, when the JSON has no Executions, so callers must check before iterating.
        /// </summary>
        private MqlExecution[] executions;
        public MqlExecution[] Executions
        {
            get
            {
                return executions;
            }
            set
            {
                executions = value;
            }
        }

        /// <summary>
        /// Same pattern as MqlExecution: Newtonsoft.Json passes each amount's JSON text by matching
        /// the parameter name, and a missing one arrives as null and is stored as 0. For example
        /// VolumeInitial "1.00" and VolumeCurrent "0.40" give 1.0 and 0.4, while an absent
        /// FilledPrice gives 0.
        /// </summary>
        [JsonConstructor]
        public MqlOrder(
            string Price,
            string PriceCurrent,
            string StopPrice,
            string FilledPrice,
            string VolumeInitial,
            string VolumeCurrent,
            string Swap,
            string Commission,
            string Fee
            )
        {
            price = TryParseDouble(Price);
            priceCurrent = TryParseDouble(PriceCurrent);
            stopPrice = TryParseDouble(StopPrice);
            filledPrice = TryParseDouble(FilledPrice);
            volumeInitial = TryParseDouble(VolumeInitial);
            volumeCurrent = TryParseDouble(VolumeCurrent);
            swap = TryParseDouble(Swap);
            commission = TryParseDouble(Commission);
            fee = TryParseDouble(Fee);
        }

        /// <summary>
        /// The same fallback as in MqlExecution: null, empty or unreadable text gives 0, and
        /// parsing uses the invariant culture.
        /// </summary>
        private static double TryParseDouble(string value)
        {
            double result;
            // TryParse writes result and reports success; the parsed value is returned only on
            // success. For example "-2.5" gives -2.5 and "12,500" gives 12500, since comma
            // grouping is allowed.
            return double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result) ?
                    result : 0;
        }
    }
}
