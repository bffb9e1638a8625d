/*
 * Describes a request to the user/positions route, classed as user data, and the nested shapes a
 * positions reply maps onto: a response wrapping UserPositions, which wraps an array of Position
 * records.
 */
using System;
using ApiRequests;

namespace ValbeZa.Tradier.Commands
{
    class GetUserPositionsCommand : ApiRequestBase<GetUserPositionsResponse>
    {
        public GetUserPositionsCommand()
        {

        }

        public override RequestKind Kind
        {
            get { return RequestKind.UserData; }
        }

        public override string Route
        {
            get { return "user/positions"; }
        }

        protected override GetUserPositionsResponse ParseResponse(RawResponse a)
        {
            return null;
        }
    }

    partial class GetUserPositionsResponse
    {
        public UserPositions positions;
    }

    public class UserPositions
    {
        /// <summary>
        /// Each element is one held symbol with its quantity, cost basis and acquisition date.
        /// </summary>
        public Position[] position;
    }

    public class Position
    {
        public double cost_basis;
        public DateTime date_acquired;
        public int id;
        public double quantity;
        public string symbol;
    }
}
