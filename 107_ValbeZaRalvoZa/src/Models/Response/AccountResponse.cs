/*
 * Server response whose data payload is one trading account model; the second constructor puts the
 * given model into Data.
 */
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Models.Response
{
    public class AccountResponse : BrokerageServerResponseBase<TradingAccountModel>
    {
        public AccountResponse()
        {
        }

        public AccountResponse(TradingAccountModel tradingAccountModel)
        {
            Data = tradingAccountModel;
        }
    }
}
