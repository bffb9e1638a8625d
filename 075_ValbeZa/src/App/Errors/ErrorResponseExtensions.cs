/*
 * Formats an API error response as its code, a colon and a space, then its description, for
 * example "CODE: text".
 */
#region Using

using ValbeZa.Helper;

using xAPI.Codes;
using xAPI.Records;
using xAPI.Sync;
using xAPI.Responses;
#endregion

namespace App.Errors
{
	internal static class ErrorResponseExtensions
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string GetErrorMessage(this APIErrorResponse response)
		{
			return response.ErrorCode + ": " + response.ErrorDescr;
		}
	}
}
