/*
 * Result of a time-and-sales request, holding bars in Data and ticks in Ticks. TimeAndSalesRequest
 * fills both when it builds a response with the request-only constructor. On an HTTP failure it
 * uses the error-message constructor and leaves both null.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValbeZa.Tradier.Commands
{
	public class GetTimeAndSalesResponse : ApiResponse
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetTimeAndSalesResponse()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetTimeAndSalesResponse(IApiRequest request) : base(request)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GetTimeAndSalesResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
		{

		}

		/// <summary>
		/// On success this is an empty list when the series data is not an array. Otherwise it
		/// holds one bar per entry, in tick order.
		/// </summary>
		public List<ValbeZa.Plugins.Bar> Data { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
		public ValbeZa.Plugins.DatafeedTicksData Ticks { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
	}
}
