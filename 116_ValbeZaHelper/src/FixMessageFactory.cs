/*
 * Builds QuickFix FIX 5.0 SP2 messages for market data, orders, cancels, mass status and position
 * requests, each returned through a generic type parameter T. The order builders read direction,
 * type, prices, quantity, instrument and account from ITradingOrder, and choose the symbol by
 * broker type; NewOrderSingle also checks the datafeed credentials to add instrument and option
 * fields. Each message builder either casts its concrete message with `as T`, so a T the message
 * cannot be cast to yields null rather than an exception, or creates T through its parameterless
 * constructor. No state is kept between calls.
 */
#region Using Declarations

using System;
using ValbeZa.Plugins;
using QuickFix;
using QuickFix.DataDictionary;
using QuickFix.Fields;
using QuickFix.FIX50SP2;
using Message = QuickFix.Message;
using ExecutionReport = QuickFix.FIX50SP2.ExecutionReport;

#endregion

namespace ValbeZa.Helper
{
    public static class FixMessageFactory
    {
        /// <summary>
        /// Builds a market data request keyed by requestId; true asks for a snapshot plus updates,
        /// false sends the type that disables an earlier snapshot-plus-updates subscription.
        /// </summary>
        public static T MarketDataRequest<T>(string requestId, bool shouldSubscribe)
            where T : Message
        {
            // NoMDEntryTypes is declared as 1 to match the single entry-type group added below;
            // market depth is sent as 0.
            var mdRequest = new MarketDataRequest
            {
                MDReqID = new MDReqID(requestId),
                SubscriptionRequestType = new SubscriptionRequestType(shouldSubscribe ? SubscriptionRequestType.SNAPSHOT_PLUS_UPDATES : SubscriptionRequestType.DISABLE_PREVIOUS_SNAPSHOT_PLUS_UPDATE_REQUEST),
                MarketDepth = new MarketDepth(0),
                NoMDEntryTypes = new NoMDEntryTypes(1)
            };

            // Adds one related-symbol group entry with no fields set on it.
            mdRequest.AddGroup(new MarketDataRequest.NoRelatedSymGroup());

            var entryGroup = new MarketDataRequest.NoMDEntryTypesGroup();
            // Only trade entries are requested.
            entryGroup.Set(new MDEntryType(MDEntryType.TRADE));

            mdRequest.AddGroup(entryGroup);

            // Gives null when T is neither MarketDataRequest nor one of its base types.
            return mdRequest as T;
        }

        /// <summary>
        /// Returns a new T from its parameterless constructor with no fields set; Activator throws
        /// if T has no public parameterless constructor.
        /// </summary>
        public static T OrderStatusRequest<T>(string accountName, string clOrderId, string orderId)
            where T : Message
        {
            var empty = Activator.CreateInstance<T>();
            return empty;
        }

        /// <summary>
        /// Creates new FIX message of order new type.
        /// Based on the instrument account type will call correct order type
        /// new order single constructor.
        /// </summary>
        /// <param name="order">Order</param>
        /// <param name="datafeed">Datafeed private data</param>
        /// <returns></returns>
        public static T NewOrderSingle<T>(ITradingOrder order, string requestId, IDatafeedOrders datafeed)
            where T : Message
        {
            // Any direction other than Buy is sent as Sell.
            var side = new Side(order.Direction == OrderDirection.Buy ? Side.BUY : Side.SELL);

            var transactionTime = DateTime.Now;
            // ClOrdID is the order's Id as text, so building the same order twice yields the same
            // client order id.
            var clOrdId = new ClOrdID(order.Id.ToString());

            var transactTime = new TransactTime(transactionTime);

            QuickFix.Message message;
            // Case order does not affect matching: default sits before Limit, yet Limit and
            // StopLimit still hit their own cases; every other type, for example Market, becomes a
            // market order, so message is always assigned.
            switch (order.Type)
            {
                case OrderType.Stop:
                    // Stop carries StopPx only, Limit carries Price only, StopLimit carries both,
                    // each cast from double to decimal.
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime,
                        new OrdType(OrdType.STOP))
                    {
                        StopPx = new StopPx((decimal)order.StopPrice)
                    };
                    break;
                default:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime, new OrdType(OrdType.MARKET));
                    break;
                case OrderType.Limit:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime,
                        new OrdType(OrdType.LIMIT))
                    {
                        Price = new Price((decimal)order.Price)
                    };
                    break;
                case OrderType.StopLimit:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime,
                        new OrdType(OrdType.STOP_LIMIT))
                    {
                        Price = new Price((decimal)order.Price),
                        StopPx = new StopPx((decimal)order.StopPrice)
                    };
                    break;
            }

            var inst = order.Instrument;
            // Broker type picks the symbol: DasTraderRESTBroker accounts send the asset's own
            // symbol, all others the underlying asset's symbol.
            var isDas = order.Account.Broker is DasTraderRESTBroker;

            message.SetField(isDas ? new Symbol(inst.Asset.Symbol) : new Symbol(inst.Asset.Underlying.Symbol));
            message.SetField(new SecurityExchange(inst.Asset.Exchange));

            message.SetField(DataSerialization.FromLocalInstrumentType(inst.Type));
            
            // These extra fields follow the datafeed credentials flag rather than the broker check
            // above, so the two decisions are made independently.
            if (datafeed.Credentials.IsDas)
            {
                // Additional DasTRader fields
                message.SetField(new StateOrProvinceOfIssue(inst.Asset.FullName));

                if (inst.IsOption)
                {
                    // Option instruments need a non-null Expiration, read through Value and
                    // written as an eight-digit year-month-day string.
                    message.SetField(new MaturityDate(inst.Expiration.Value.ToString("yyyyMMdd")));
                    message.SetField(inst.IsPut ? new PutOrCall((int) PutOrCall.PUT)
                        : new PutOrCall((int) PutOrCall.CALL));

                    if (inst.OptionType != null)
                    {
                        // An OptionType starting with A in any case maps to AMERICAN, any other
                        // non-null text to EUROPEAN; a null OptionType leaves the field out.
                        message.SetField(new ExerciseStyle(inst.OptionType.StartsWith("A", StringComparison.OrdinalIgnoreCase)
                            ? (int)ExerciseStyle.AMERICAN
                            : (int)ExerciseStyle.EUROPEAN));
                    }

                    // A null strike is sent as 0.
                    message.SetField(new StrikePrice(inst.Strike == null ? 0m : (decimal)inst.Strike));
                    // A null multiplier is sent as 100.
                    message.SetField(new ContractMultiplier(inst.Multiplier == null ? 100m : (decimal)inst.Multiplier.Value));
                }
            }

            // First party entry carries only the account name, with no source or role.
            message.AddGroup(new NewOrderSingle.NoPartyIDsGroup
            {
                PartyID = new PartyID(order.Account.Name),
            });

            // Second party entry carries requestId as a proprietary code in the executing firm
            // role.
            message.AddGroup(new NewOrderSingle.NoPartyIDsGroup
            {
                PartyID = new PartyID(requestId),
                PartyIDSource = new PartyIDSource(PartyIDSource.PROPRIETARY_CUSTOM_CODE),
                PartyRole = new PartyRole(PartyRole.EXECUTING_FIRM)

            });

            // These are required specifically for the DAS TRader
            var customTag = new QuickFix.Fields.DAS.ConfigurablePartyText("[{\"exchange\":\"NSDQ\",\"routing\":\"INET\"}]");

            var orderQty = new OrderQty((decimal)order.Quantity);
            // Time in force is sent as DAY for every order type.
            var timeInForce = new QuickFix.Fields.TimeInForce(QuickFix.Fields.TimeInForce.DAY);

            // The routing tag, quantity and time in force are set on every order, whichever broker
            // or credentials apply.
            message.SetField(customTag);
            message.SetField(orderQty);
            message.SetField(timeInForce);

            return message as T;
        }

        /// <summary>
        /// Builds a NewOrderSingle with the same type switch, symbol choice, parties, routing tag,
        /// quantity and DAY time in force as NewOrderSingle, but without the credential-gated
        /// instrument and option fields.
        /// </summary>
        public static T OrderCancelReplace<T>(ITradingOrder order, string requestId, IDatafeedOrders datafeed)
            where T : Message
        {
            var side = new Side(order.Direction == OrderDirection.Buy ? Side.BUY : Side.SELL);

            var transactionTime = DateTime.Now;
            var clOrdId = new ClOrdID(order.Id.ToString());

            var transactTime = new TransactTime(transactionTime);

            QuickFix.Message message;

            // The routing tag is built here but set only after the parties, matching the field
            // order of NewOrderSingle.
            var customTag = new QuickFix.Fields.DAS.ConfigurablePartyText("[{\"exchange\":\"NSDQ\",\"routing\":\"INET\"}]");

            switch (order.Type)
            {
                case OrderType.Stop:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime,
                        new OrdType(OrdType.STOP))
                    {
                        StopPx = new StopPx((decimal)order.StopPrice)
                    };
                    break;
                default:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime, new OrdType(OrdType.MARKET));
                    break;
                case OrderType.Limit:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime,
                        new OrdType(OrdType.LIMIT))
                    {
                        Price = new Price((decimal)order.Price)
                    };
                    break;
                case OrderType.StopLimit:
                    message = new QuickFix.FIX50SP2.NewOrderSingle(clOrdId, side, transactTime,
                        new OrdType(OrdType.STOP_LIMIT))
                    {
                        Price = new Price((decimal)order.Price),
                        StopPx = new StopPx((decimal)order.StopPrice)
                    };
                    break;
            }

            var inst = order.Instrument;
            var isDas = order.Account.Broker is DasTraderRESTBroker;

            message.SetField(isDas ? new Symbol(inst.Asset.Symbol) : new Symbol(inst.Asset.Underlying.Symbol));
            message.SetField(new SecurityExchange(inst.Asset.Exchange));

            message.SetField(DataSerialization.FromLocalInstrumentType(inst.Type));

            message.AddGroup(new NewOrderSingle.NoPartyIDsGroup
            {
                PartyID = new PartyID(order.Account.Name),
            });

            message.AddGroup(new NewOrderSingle.NoPartyIDsGroup
            {
                PartyID = new PartyID(requestId),
                PartyIDSource = new PartyIDSource(PartyIDSource.PROPRIETARY_CUSTOM_CODE),
                PartyRole = new PartyRole(PartyRole.EXECUTING_FIRM)

            });

            // These are required specifically for the DAS TRader
            var orderQty = new OrderQty((decimal) order.Quantity);
            var timeInForce = new QuickFix.Fields.TimeInForce(QuickFix.Fields.TimeInForce.DAY);

            message.SetField(customTag);
            message.SetField(orderQty);
            message.SetField(timeInForce);

            return message as T;
        }

        /// <summary>
        /// Builds a cancel request whose ClOrdID is the order's Id and whose TransactTime is the
        /// current UTC time.
        /// </summary>
        public static T OrderCancel<T>(ITradingOrder order, string requestId, Guid brokerId, string origClOrdId = null)
            where T : Message
        {
            var side = new Side(order.Direction == OrderDirection.Buy ? Side.BUY : Side.SELL);

            var cxl = new QuickFix.FIX50SP2.OrderCancelRequest(
                new ClOrdID(order.Id.ToString()), side, new TransactTime(DateTime.UtcNow))
            {
                // Without origClOrdId the original id falls back to the order's own Id, so an
                // order with Id X gets ClOrdID X and OrigClOrdID X.
                OrigClOrdID = new OrigClOrdID(origClOrdId ?? order.Id.ToString())
            };

            return cxl as T;
        }

        public static T MassStatusRequest<T>(string requestId)
            where T : Message
        {
            // T is created by its parameterless constructor and only the header SenderCompID is
            // set.
            var message = Activator.CreateInstance<T>();
            message.Header.SetField(new SenderCompID("BXT"));
            return message;
        }

        /// <summary>
        /// Creates new FIX message to request a position list.
        /// </summary>
        /// <param name="requestId"> The request id</param>
        /// <returns></returns>
        public static T PositionRequest<T>(string requestId, string accountName)
            where T : Message
        {
            // Delegates with the symbol text All.
            return PositionRequest<T>(requestId, accountName, "All");
        }

        /// <summary>
        /// Creates new FIX message to request a position list for a distinct symbol.
        /// </summary>
        /// <param name="requestId">The request id</param>
        /// <param name="symbol">The symbol</param>
        /// <returns></returns>
        public static T PositionRequest<T>(string requestId, string accountName, string symbol)
            where T : Message
        {
            // Position request of type 0, keyed by requestId.
            var request = new RequestForPositions
            {
                PosReqID = new PosReqID(requestId),
                PosReqType = new PosReqType(0)
            };
            // The request id is also placed in the header as SenderSubID.
            request.Header.SetField(new SenderSubID(requestId));

            var partyGroup = new RequestForPositions.NoPartyIDsGroup();
            partyGroup.PartyID = new PartyID(accountName);
            // A single party group names the account with party role 3.
            partyGroup.PartyRole = new PartyRole(3);

            request.AddGroup(partyGroup);
            return request as T;
        }

        #region Private static helper methods

        private static void FillParties(Message message, ITradingOrder order, IDatafeedOrders datafeed)
        {
        }

        /// <summary>
        /// Convert Alronia order TIF to FIX message field
        /// </summary>
        /// <param name="message"></param>
        /// <param name="order"></param>
        public static void FillTif(Message message, ITradingOrder order)
        {

        }

        #endregion
    }
}
