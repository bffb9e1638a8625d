/*
 * Routes a date-range request to the queryminutedaterange.ashx endpoint, then reuses
 * DateRangeRequest's URL building, parsing and async handling unchanged.
 */
using velroria.Historical.Client;

namespace velroria.Historical.Client
{
    public class MinuteDateRangeRequest : DateRangeRequest
    {
        protected override string ValidateParameters(string server)
        {
            server = ResolveServer(server, "historical", "queryminutedaterange.ashx");
            var url = base.ValidateParameters(server);
            return url;
        }
    }
}
