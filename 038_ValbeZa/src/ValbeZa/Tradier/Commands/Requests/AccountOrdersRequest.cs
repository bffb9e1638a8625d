/*
 * Fetches an account's orders with a GET on accounts/{id}/orders and turns the XML reply into
 * TOrder objects. ParseResponse first runs the raw text through the base error check. A missing
 * body or an error leaves Orders null, while a well-formed reply with no order elements gives an
 * empty list. Each child of the orders element is mapped field by field, with a default for every
 * absent element, then passed to PrepareOrder and added to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Xml;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Entities;
using ApiRequests;

namespace ValbeZa.Tradier.Commands.Requests
{
    internal class AccountOrdersRequest : ApiRequestBase<GetAccountOrdersResponse>
    {
        public override string Route => $"accounts/{AccountId}/orders";
        public override RequestKind Kind => RequestKind.AccountData;
        public override HttpMethod Method => HttpMethod.Get;

        public string AccountId { get; set; }
        public bool Paged { get; set; }
        public int Page { get; set; }
        public int PerPage { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime FilterDate { get; set; }
        public bool IncludeTags { get; set; }

        /// <summary>
        /// The account id fills the {AccountId} segment of Route. Route is computed on each read,
        /// so changing AccountId later changes the URL.
        /// </summary>
        public AccountOrdersRequest(string accountId)
        {
            AccountId = accountId;
        }

        public override void Init()
        {
            base.Init();
        }

        protected override GetAccountOrdersResponse ParseResponse(RawResponse res)
        {
            var response = new GetAccountOrdersResponse(this);

            if (res?.RawResult == null || ParseResponseForError(response, res.RawResult))
            {
                response.Orders = null;
                return response;
            }

            response.Orders = new List<TOrder>();

            string str = res.RawResult;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);

            // Returns the empty list unless the document has more than one top-level node (for
            // example a declaration plus the root), its root is named orders, and that root holds
            // at least one order element.
            if (doc.ChildNodes.Count <= 1 || doc["orders"] == null || doc["orders"]["order"] == null || !doc["orders"].HasChildNodes)
                return response;

            var nodes = doc["orders"].ChildNodes;
            foreach (XmlNode node in nodes)
            {
                var order = new TOrder();

                // Absent elements fall back to defaults: strings become empty, side NONE, status
                // Rejected, duration Day, and the two dates DateTime.MinValue. Numeric fields go
                // through Util.ParseDouble, ParseLong or ParseInt with a null argument.
                order.Id = Util.ParseLong(node["id"]?.InnerText);
                order.Type = node["type"]?.InnerText ?? String.Empty;
                order.Symbol = node["symbol"]?.InnerText ?? String.Empty;
                order.Side = node["side"]?.InnerText.GetTOrderSideByString() ?? TOrderSide.NONE;
                order.Quantity = Util.ParseDouble(node["quantity"]?.InnerText);
                order.Status = node["status"]?.InnerText.GetOrderStatusByString() ?? TOrderStatus.Rejected;
                order.Duration = node["duration"]?.InnerText.GetTOrderDurationByString() ?? TOrderDuration.Day;
                order.Price = Util.ParseDouble(node["price"]?.InnerText);
                order.Stop = Util.ParseDouble(node["stop"]?.InnerText);
                order.Averagefillprice = Util.ParseDouble(node["avg_fill_price"]?.InnerText);
                order.ExecQuantity = Util.ParseDouble(node["exec_quantity"]?.InnerText);
                order.LastFillPrice = Util.ParseDouble(node["last_fill_price"]?.InnerText);
                order.LastFillQuantity = Util.ParseDouble(node["last_fill_quantity"]?.InnerText);
                order.RemainingQuantity = Util.ParseDouble(node["remaining_quantity"]?.InnerText);
                order.ContingencyType = node["contingency_type"]?.InnerText ?? String.Empty;
                order.PreviousOrderId = node["prev_order_id"]?.InnerText ?? String.Empty;
                order.Class = node["class"]?.InnerText ?? String.Empty;
                order.Tag = node["tag"]?.InnerText ?? String.Empty;
                // Dates are parsed against the base DateFormatStandard, with the order's symbol
                // passed along, and converted to local time.
                order.CreateDate = Util.ParseDateTime(node["create_date"]?.InnerText, DateFormatStandard, order.Symbol)?.ToLocalTime() ?? DateTime.MinValue;
                order.TransactionDate = Util.ParseDateTime(node["transaction_date"]?.InnerText, DateFormatStandard, order.Symbol)?.ToLocalTime() ?? DateTime.MinValue;
                order.ReasonDescription = node["reason_description"]?.InnerText ?? String.Empty;
                order.NumLegs = Util.ParseInt(node["num_legs"]?.InnerText);

                PrepareOrder(order);

                response.Orders.Add(order);
            }

            return response;
        }

        private void PrepareOrder(TOrder order)
        {
        }
    }
}
