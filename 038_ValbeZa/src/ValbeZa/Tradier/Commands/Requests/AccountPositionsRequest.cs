/*
 * Requests an account's positions from accounts/{id}/positions and converts each position element
 * of the XML reply into a DatafeedPosition. Error handling follows the orders request: Positions
 * is null on a missing or error reply, and an empty list when no position elements exist.
 * PreparePosition then stamps each entry with the account id and a long or short type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Xml;

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ApiRequests;

namespace ValbeZa.Tradier.Commands.Requests
{
    internal class AccountPositionsRequest : ApiRequestBase<GetAccountPositionsResponse>
    {
        public override string Route => $"accounts/{AccountId}/positions";
        public override RequestKind Kind => RequestKind.AccountData;

        public string AccountId { get; set; }

        public AccountPositionsRequest(string accountId)
        {
            AccountId = accountId;
        }

        protected override GetAccountPositionsResponse ParseResponse(RawResponse res)
        {
            var response = new GetAccountPositionsResponse(this);

            if (res?.RawResult == null || ParseResponseForError(response, res.RawResult))
            {
                response.Positions = null;
                return response;
            }

            response.Positions = new List<DatafeedPosition>();

            string str = res.RawResult;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);

            if (doc.ChildNodes.Count <= 1 || doc["positions"] == null || doc["positions"]["position"] == null || !doc["positions"].HasChildNodes)
                return response;

            var nodes = doc["positions"].ChildNodes;
            foreach (XmlNode node in nodes)
            {
                var date = Util.ParseDateTime(node["date_acquired"]?.InnerText, DateFormatStandard);
                var pos = new DatafeedPosition()
                {
                    Instrument = new Instrument(null) { Symbol = node["symbol"]?.InnerText ?? String.Empty },
                    Quantity = (int)Util.ParseDouble(node["quantity"]?.InnerText),
                    LastChangeDateTime = date?.ToLocalTime() ?? DateTime.MinValue,
                    Price = Util.ParseDouble(node["cost_basis"]?.InnerText)
                };

                PreparePosition(pos);

                response.Positions.Add(pos);
            }

            return response;
        }

        private void PreparePosition(DatafeedPosition position)
        {
            position.Account = AccountId;
            // The sign decides direction: negative quantities are short, and zero or positive ones
            // are long.
            position.Type = position.Quantity < 0 ? PositionType.Short : PositionType.Long;
        }
    }
}
