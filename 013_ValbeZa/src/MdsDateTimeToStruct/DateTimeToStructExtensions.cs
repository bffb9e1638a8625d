/*
 * Extension methods that turn a DateTime into an MDS DateTimeStruct.
 */
using MdsApi;
using System;

namespace MdsDateTimeToStruct
{
	internal static class DateTimeToStructExtensions
	{
		public static DateTimeStruct ToMdsStruct(this DateTime value)
		{
			return DateTimeStruct.FromDateTime(value);
		}
		/// <summary>
		/// ToUniversalTime treats Unspecified values as local time; Utc values stay unchanged.
		/// </summary>
		public static DateTimeStruct ToMdsStructUtc(this DateTime value)
		{
			return DateTimeStruct.FromDateTime(value.ToUniversalTime());
		}
	}
}
