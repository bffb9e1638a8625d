/*
 * Extension method that turns a DateTimeStruct into local time, falling back to the current local
 * time when no value converts.
 */
using MdsApi;
using MdsStructToDateTime;
using System;

namespace ValbeZa.MDSAPIWrapper
{
    internal static class DateTimeStructHelper
    {
        //Local
        public static DateTime toDateTime_Local(this MdsApi.DateTimeStruct a)
        {
            var dtZ = a.toDateTimeZ();
            if (dtZ == null)
                return DateTime.Now;
            // Kind is forced to Utc because ConvertTimeFromUtc throws on a Local-kind value.
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dtZ.Value, DateTimeKind.Utc), TimeZoneInfo.Local);
        }
    }
}
