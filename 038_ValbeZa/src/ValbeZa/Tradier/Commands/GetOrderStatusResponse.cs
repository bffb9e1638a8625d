/*
 * Result of an order-status request. GetOrderStatusRequest uses the two-argument constructor for
 * both outcomes, passing null as the message on success and then filling Order.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Tradier.Commands
{
	public class GetOrderStatusResponse : ApiResponse
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetOrderStatusResponse()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetOrderStatusResponse(IApiRequest request) : base(request)
		{

		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetOrderStatusResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
		{

		}

		/// <summary>
		/// Remains null whenever the reply had a failing status.
		/// </summary>
		public Entities.TOrder Order { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}
}
