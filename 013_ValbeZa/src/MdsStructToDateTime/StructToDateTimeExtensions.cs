using MdsApi;

namespace MdsStructToDateTime
{
	/// <summary>
	/// Holds conversions from the service's date structures back to DateTime.
	/// </summary>
	internal static class StructToDateTimeExtensions
	{
		/// <summary>The struct as a UTC DateTime; null when it is undefined or not a valid date and time.</summary>
		public static System.DateTime? toDateTimeZ(this DateTimeStruct value)
		{
			if (value == null || value.IsUndefined() || !value.IsValid())
				return null;
			return System.DateTime.SpecifyKind(value.ToDateTime(), System.DateTimeKind.Utc);
		}
	}
}
