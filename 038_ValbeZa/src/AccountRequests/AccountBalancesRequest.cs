/*
 * Describes the request for one account's balances; the constructor builds the route from the
 * account id, and the base class supplies the GET method and query building.
 */
namespace AccountRequests
{
    using System.Net.Http;
    using ApiRequests;
    using ValbeZa.Tradier.Commands;

    internal class AccountBalancesRequest
        : ApiRequestBase<GetAccountBalancesResponse>
    {
        private string route;
        public override RequestKind Kind => RequestKind.AccountData;

        public override string Route => this.route;

        public string AccountId { get; set; }

        public AccountBalancesRequest(string accountId)
        {
            // The id goes into the path, so "A1" gives accounts/A1/balances.
            this.route = $@"accounts/{accountId}/balances";
        }

        protected override GetAccountBalancesResponse ParseResponse(RawResponse response)
        {
            return new GetAccountBalancesResponse();
        }
    }
}
