using MdsApi;

namespace MdsStructToDateTime
{
	/// <summary>
	/// Holds conversions from the service's date structures back to DateTime.
	/// </summary>
	internal static class StructToDateTimeExtensions
	{
	}
}
