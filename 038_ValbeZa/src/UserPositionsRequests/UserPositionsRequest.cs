/*
 * Fetches the user's open positions, rewrites the reply body into a shape PositionsEventDTO can
 * read, and maps each position to a DatafeedPosition. The error path runs the same rewrite, so
 * ExtractFaultMessage sees the reshaped body.
 */
using System;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ApiRequests;
using Newtonsoft.Json;

namespace UserPositionsRequests
{
    class UserPositionsRequest : ApiRequestBase<GetUserPositionsResponse>
    {
        public override RequestKind Kind { get { return RequestKind.UserData; } }
        public override string Route { get { return "user/positions"; } }
        protected override GetUserPositionsResponse ParseResponse(RawResponse a)
        {
            if (a.StatusCode != System.Net.HttpStatusCode.OK) {
                // The rewrite removes every {"position": marker and adds the {"positions": prefix;
                // the next line then swaps the last two characters for one closing brace. A body
                // that reads [A]}} after removal ends as {"positions":[A]}.
                string corrcontent = "{\"positions\":" + a.Content.Replace("{\"position\":", "" );
                corrcontent = corrcontent.Substring(0, corrcontent.Length - 2) + "}";
                RawResponse b = new RawResponse(a.StatusCode, corrcontent, a.Request);  
                return new GetUserPositionsResponse(a.Request, ExtractFaultMessage(b));
            }

            try
            {
                string corrcontent = "{\"positions\":"+a.Content.Replace("{\"position\":","" );
                corrcontent = corrcontent.Substring(0, corrcontent.Length - 2) + "}";
                RawResponse b = new RawResponse(a.StatusCode, corrcontent, a.Request);

                var ev = JsonConvert.DeserializeObject<PositionsEventDTO>(b.Content);


                
                // Convert.ToInt32 turns the quantity into an int, while OpeningPrice divides the
                // cost basis by the quantity as read, so a cost basis of 1500 over 10 shares gives
                // 150. OpeningDate is the current local time.
                var positions = ev.positions.Select(p => new DatafeedPosition()
                {
                   
                    InstrumentName = p.symbol,
                    OpeningDate = System.DateTime.Now,
                    Quantity = Convert.ToInt32(p.quantity),
                    
                    OpeningPrice = p.cost_basis / p.quantity
                    
                }).ToList();
                GetUserPositionsResponse result = new GetUserPositionsResponse() { Positions = positions };
                return result;

            }
            catch (Exception ex)
            {
                return new GetUserPositionsResponse(a.Request, ex.ToString());
            }
        }
        
    }
}
