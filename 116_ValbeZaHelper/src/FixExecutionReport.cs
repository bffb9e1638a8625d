#region Using Declarations

using System;
using ValbeZa.API;
using ValbeZa.Plugins;
using QuickFix;

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// Class containing Alronia Open Graph fix execution report.
    /// </summary>
    public class FixExecutionReport
    {
        #region Orders

        /// <summary>
        /// Unique identifier of the can replace
        /// </summary>
        public string ActiveOrderId { get; }

        /// <summary>
        /// Exchange specific order Id.
        /// This field is required for all messages excluding NewOrderSingle (D).
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// Unique identifier of the order as assigned by the investment firm.
        /// This field is required for all messages excluding Order Cancel Request (F)
        /// and Order Cancel Reject (9).
        /// </summary>
        public string ClOrderId { get; set; }

        /// <summary>
        /// Unique identifier of the previous order as assigned by the investment firm.
        /// This field is required for Order Cancel / Replace Request (G) and
        /// Order Cancel Request (F).
        /// </summary>
        public string OrigClOrdId { get; set; }

        /// <summary>
        /// Ticker symbol. Common, "human understood" representation of the security.
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Alronia account name.
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Status of the order.
        /// </summary>
        public OrderState State { get; set; }

        /// <summary>
        /// Type of the order.
        /// </summary>
        public OrderType Type { get; set; }

        /// <summary>
        /// Direction of the order.
        /// </summary>
        public OrderDirection Direction { get; set; }

        /// <summary>
        /// Time of the order.
        /// </summary>
        public TimeInForce Tif { get; set; }

        /// <summary>
        /// Time of the order expiration.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Amount of the underlying/units.
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// Amount of the order units that has already been filled.
        /// </summary>
        public double FilledQuantity { get; set; }

        /// <summary>
        /// Optional price determines that order must be exicuted by this price
        /// or height and in case of sell order by this price or lower.
        /// </summary>
        public double Price { get; set; }

        /// <summary>
        /// Optional stop price for Stop orders.
        /// </summary>
        public double StopPrice { get; set; }

        /// <summary>
        /// Price of the executed order.
        /// </summary>
        public double FillPrice { get; set; }

        /// <summary>
        /// Fee charged for execution.
        /// </summary>
        public double Commission { get; set; }

        /// <summary>
        /// Text describing an order execution status.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Last changed date
        /// </summary>
        public DateTime LastChange { get; set; }

        #endregion

        /// <summary>
        /// Creates empty instance of the message
        /// </summary>
        public FixExecutionReport()
        {
        }

        /// <summary>
        /// Creates dictionary-based message from FIX message
        /// </summary>
        /// <param name="message">FIX message to initialize this dictionary</param>
        public FixExecutionReport(FieldMap message)
        {
            // With a null message every property keeps its default: strings stay null, dates are
            // DateTime.MinValue and numbers are zero.
            if (message == null)
                return;

            // ActiveOrderId has no setter, so only this constructor can give it a value; OrderId
            // starts from the same tag 37 but may be reassigned later.
            var id = message.SafeGetString(37); // OrderId
            ActiveOrderId = id;
            OrderId = id;
            ClOrderId = message.SafeGetString(11); // ClOrderId

            Account = message.SafeGetString(1); // Account
            Symbol = message.SafeGetString(55); // Symbol

            // If tag 60 is missing, LastChange is DateTime.MinValue rather than an exception.
            LastChange = message.SafeGetUtcTimeStamp(60);

            // A missing char tag arrives as '\0', which each FromFix mapper sends to its default
            // branch: Unknown, Market, Buy or Day.
            State = FixHelper.FromFixOrderState(message.SafeGetChar(39)); // OrdStatus

            Type = FixHelper.FromFixOrderType(message.SafeGetChar(40)); // OrdType
            Direction = FixHelper.FromFixOrderAction(message.SafeGetChar(54)); // Side
            Tif = FixHelper.FromFixTimeInForce(message.SafeGetChar(59)); // TimeInForce

            // If ExpireDate is missing, the value is DateTime.MinValue, so a real date cannot be
            // told apart from an absent one by a null check.
            ExpirationDate = message.SafeGetUtcDate(432); // ExpireDate

            //Extra precision is needed because amount and price can be as short as '0.0001BTC'
            Quantity = (double)message.SafeGetDecimal(38); // OrderQty
            // Each missing numeric tag reads as zero, so an absent CumQty, Price or Commission
            // cannot be told apart from a sent zero.
            FilledQuantity = (double)message.SafeGetDecimal(14); // CumQty
            Price = (double)message.SafeGetDecimal(44); // Price
            FillPrice = (double)message.SafeGetDecimal(31); // LastPx
            StopPrice = (double)message.SafeGetDecimal(99); // StopPx
            Commission = (double)message.SafeGetDecimal(12); // Commission

            // SafeGetString never returns null and "is var" matches any value, so Text is always
            // assigned. If tag 103 is missing or not an integer, 99 is passed and the result is
            // "OTHER".
            if (message.SafeGetString(103) is var c)
                Text = FixHelper.FromFixRejReason(Int32.TryParse(c, out var reason) ? reason : 99); // OrdRejReason || Text
        }

        /// <summary>
        /// Convert FIX order state to Alronia order state
        /// </summary>
        /// <param name="instrument">Instrument of the order</param>
        /// <param name="account">Account of the order</param>
        /// <returns></returns>
        public TradingOrderState CreateTradingOrderState(IAccount account, Instrument instrument)
        {
            // account and instrument must not be null, because their Name is read directly.
            // StopPrice, the order ids and LastChange are not carried into the state.
            var newState = new TradingOrderState
            {
                Instrument = instrument,
                Account = account,

                AccountName = account.Name,
                InstrumentName = instrument.Name,

                Direction = Direction,
                Type = Type,
                Tif = Tif,
                ExpirationDate = ExpirationDate,

                Quantity = Quantity,
                FilledQuantity = FilledQuantity,
                Price = Price,

                AvgFillPrice = FillPrice,
                Fee = Commission,

                Comment = Text,

                OrderState = State,
            };

            return newState;
        }

        /// <summary>
        /// Convert FIX order state to Alronia OrderChangedEventArgs
        /// </summary>
        /// <param name="order">Instrument of the order</param>
        /// <returns></returns>
        public OrderChangedEventArgs CreateOrderChangedEventArgs(ITradingOrder order)
        {
            // Only the fill results, the fee, the comment and the state come from the report;
            // everything else stays as OrderChangedEventArgs builds it from order.
            var args = new OrderChangedEventArgs(order)
            {
                FilledQuantity = FilledQuantity,

                AvgFillPrice = FillPrice,
                Fee = Commission,

                Comment = Text,

                OrderState = State,
            };

            return args;
        }

        /// <summary>
        /// Builds a recovered order that holds exactly one trading state, taken from this report;
        /// instrument must not be null.
        /// </summary>
        public RecoveredOrder CreateRecoveredOrder(string orderNumber, string account, Instrument instrument)
        {
            var recovered = new RecoveredOrder
            {
                Number = orderNumber,
                AccountName = account,
                InstrumentName = instrument.Name,
            };

            // Comment is Text with StateHistory.HistorySeparator appended, so it ends with the
            // separator even when Text is empty.
            var recoveredTs = new RecoveredOrderTradingState
            {
                AccountName = account,
                InstrumentName = instrument.Name,

                Direction = Direction,
                Type = Type,
                Tif = Tif,
                ExpirationDate = ExpirationDate,

                FilledQuantity = FilledQuantity,
                Quantity = Quantity,

                Price = Price,
                AvgFillPrice = FillPrice,

                Comment = Text + StateHistory.HistorySeparator,

                OrderState = State
            };

            recovered.AddTradingState(recoveredTs);
            return recovered;
        }
    }
}
