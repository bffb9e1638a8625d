/*
 * Fetches one account's trade history and rebuilds each trade event as a filled limit order.
 * ParseResponse deserializes the body, flattens the per-key arrays of trade events and maps each
 * event to a RecoveredOrder. A non-OK status, a missing trade_event member or any exception during
 * parsing becomes an error response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ApiRequests;
using Newtonsoft.Json;


namespace AccountHistoryRequests
{
    class AccountHistoryRequest : ApiRequestBase<GetAccountHistoryResponse>
    {
        public override RequestKind Kind { get { return RequestKind.AccountData;} }
        public override string Route
        {
            // String.Replace with a null AccountId removes the placeholder, so an unset id yields
            // accounts//history.
            get { return "accounts/{account_id}/history".Replace("{account_id}", AccountId); }
        }

        public string AccountId { get; set; }

   
      
        protected override GetAccountHistoryResponse ParseResponse(RawResponse a)
        {
            if (a.StatusCode != System.Net.HttpStatusCode.OK) return new GetAccountHistoryResponse(a.Request, ExtractFaultMessage(a));
            try
            {
                dynamic ev = JsonConvert.DeserializeObject<AccountHistoryEventDTO>(a.Content);
                // When there are no trade events, the raw body is returned as the error message
                // rather than as an empty order list.
                if (ev.history.trade_event == null) {
                    return new GetAccountHistoryResponse(a.Request, a.Content);
                }


                var id = ev.history.id;
                var dict = ev.history.trade_event as Dictionary<string, Newtonsoft.Json.Linq.JArray>;
                // Each dictionary value holds an array of events, and SelectMany flattens them
                // into one sequence. If the as-cast gives null, this call throws and the catch
                // returns the exception text.
                var tradeEvents = dict.SelectMany(tr => tr.Value.Select(te => te.ToObject<TradeEventDTO>()));
                // build pseudo orders based on trades
                var orders = tradeEvents.Select((tradeEvent, index) =>new RecoveredOrder(){
                    OpenTime = System.DateTime.Now.AddDays(-1),
                    Commissions = tradeEvent.commission,
                    Direction  = tradeEvent.ComputePosition(),
                    FillPrice = tradeEvent.price,
                    Filled = System.Convert.ToInt32(tradeEvent.quantity),
                    FilledOn = System.DateTime.Now.AddDays(-1),
                    FillId = id +"-"+ tradeEvent.symbol + "-" + index,
                    Id = id + "-" + tradeEvent.symbol + "-" + index,
                    InstrumentName = tradeEvent.symbol,
                    LimitPrice = tradeEvent.price,
                    OpenOrClose = OpeningOffsetFlag.Open,
                    OrderAction = tradeEvent.OrderCommand(),
                    OrderState =OrderState.Filled,
                    OrderType  =OrderType.Limit,
                });  

                // ToList runs the deferred queries here, inside the try, so a failed ToObject
                // conversion is caught too. The index in each Id counts across the whole flattened
                // sequence: history id H, symbol XYZ and the third event give H-XYZ-2.
                var result = new GetAccountHistoryResponse() { Orders = orders.ToList() };
                return result;

            }
            catch (Exception ex)
            {
                return new GetAccountHistoryResponse(a.Request, ex.ToString());
            }



        }

        private RecoveredOrder MapEventToOrder(EventDTO ev)
        {
            return null;
        }
    }
}
