/*
 * Builds a GET request for a single order in a single account and turns the reply into a
 * GetOrderStatusResponse. The constructor stores both ids, Route places them in the path, and
 * ParseResponse either returns an error response with the HTTP status, or reads the body into the
 * response's Order.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Tradier;
using ValbeZa.Tradier.Commands;
using ValbeZa.Helper;
using ApiRequests;
namespace App.Tradier.OrderStatus
{
	class GetOrderStatusRequest : ApiRequestBase<GetOrderStatusResponse>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Init()
		{
			base.Init();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetOrderStatusRequest(string accountId, string orderId)
		{
			AccountId = accountId;
			OrderId = orderId;
		}

		public override string Route
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Account "A1" and order "42" give the path accounts/A1/orders/42.
				return $"accounts/{AccountId}/orders/{OrderId}";
			}
		}
		public override System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Get;

		public override RequestKind Kind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return RequestKind.AccountData;
			}
		}
		public string AccountId { [MethodImpl(MethodImplOptions.NoInlining)] get; }
		public string OrderId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override GetOrderStatusResponse ParseResponse(RawResponse rawResponse)
		{
			// On a failed status the body is not read, so Order stays unset and the message
			// carries the code and reason phrase.
			if (rawResponse.HttpResponse.IsSuccessStatusCode == false)
				return new GetOrderStatusResponse(this, "Unable to Get Order Details for Account:" + AccountId + " Order:" + OrderId + " - Server responded with http Code: " + rawResponse.HttpResponse.StatusCode + " - " + rawResponse.HttpResponse.ReasonPhrase);

			// A null message marks this response as a success.
			var response = new GetOrderStatusResponse(this, null);

			response.Order = NewtonsoftJsonHelper.DeserializeObject<ValbeZa.Tradier.Entities.TOrder>(rawResponse.Data);

			return response;
		}
	}
}
