/*
 * Fetches the user's balances and maps them into a single DatafeedAccount. Non-OK replies and
 * parse failures come back as error responses carrying the fault message or the exception text.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ApiRequests;
using Newtonsoft.Json;

namespace UserBalancesRequests
{
    class UserBalancesRequest : ApiRequestBase<GetUserBalancesResponse>
    {
        public override RequestKind Kind { get { return RequestKind.UserData; } }
        public override string Route { get { return "user/balances"; } }
        protected override GetUserBalancesResponse ParseResponse(RawResponse a)
        {
            if (a.StatusCode != System.Net.HttpStatusCode.OK) return new GetUserBalancesResponse(a.Request, ExtractFaultMessage(a));

            try
            {
                // The result is assigned to dynamic, so the member chain below is bound at run
                // time; a missing member throws and is reported through the catch.
                dynamic ev = JsonConvert.DeserializeObject<AccountBalancesEventDTO>(a.Content);
                var accounts = new List<DatafeedAccount>();
                // balances is dynamic as well, so each cast to double below throws on a null
                // value, and the catch turns that into an error response.
                var balances = ev.balances;
                // Exactly one account is produced; available cash maps to its cash value, total cash
                // to its total cash balance and equity to its net liquidation value.
                accounts.Add(new DatafeedAccount()
                {
                    AccountValues = new AccountValues
                    {
                        [AccountItem.CashValue] = (double)balances.cash.cash_available,
                        [AccountItem.TotalCashBalance] = (double)balances.total_cash,
                        [AccountItem.NetLiquidation] = (double)balances.equity
                    },
                    AccountNumber = balances.account_number.ToString()
                });
                var result = new GetUserBalancesResponse() { Accounts = accounts  };
                return result;

            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the error
                // text.
                return new GetUserBalancesResponse(a.Request, ex.ToString());
            }
        }
        
    }
}
