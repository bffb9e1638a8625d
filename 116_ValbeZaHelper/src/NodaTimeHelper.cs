/*
 * The static constructor runs once and records every zone-interval name that each system time zone
 * uses during 2018, paired with that TimeZoneInfo. The two lookups then find one side of a pair
 * from the other. Windows ids go through NodaTime's primary Windows-to-TZDB mapping. An id that
 * TZDB doesn't know gets a single synthetic "UTC" interval. Both lookups scan the set and take the
 * first match, so a name shared by several zones resolves to whichever entry the set yields first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NodaTime;
using NodaTime.TimeZones;

namespace ValbeZa.Helper
{
    public static class NodaTimeHelper
    {
        #region mapping winTimeZoneId <-> legacyId
        /// <summary>
        /// Equality and hashing combine the name and the zone. The same name from two zones gives
        /// two entries, while a name repeated within one zone is kept once.
        /// </summary>
        private struct Map : IEquatable<Map>
        {
            private readonly string ideId;

            private readonly TimeZoneInfo timeZoneInfo;

            public Map(string ideId, TimeZoneInfo timeZoneInfo)
            {
                this.ideId = ideId;
                this.timeZoneInfo = timeZoneInfo;
            }

            public string IdeId => ideId;

            public TimeZoneInfo TimeZoneInfo => timeZoneInfo;

            public override int GetHashCode() => timeZoneInfo.GetHashCode() ^ ideId.GetHashCode();

            public override bool Equals(object obj) => obj is Map r && Equals(r);

            public bool Equals(Map other) => string.Equals(ideId, other.ideId, StringComparison.Ordinal) && Equals(timeZoneInfo, other.timeZoneInfo);

            public override string ToString() => $"{ideId} -> {TimeZoneInfo}";
        }
        #endregion

        private static readonly HashSet<Map> s_adaptiveMappingInfo = new HashSet<Map>();

        /// <summary>
        /// Together with s_until this is the UTC span of calendar 2018. Only names in use inside it
        /// get recorded.
        /// </summary>
        private static readonly Instant s_from;

        private static readonly Instant s_until;

        static NodaTimeHelper()
        {
            #region Обход проблемы с NodaTime.TimeZones.TzdbDateTimeZoneSource.WindowsMapping
            // Invariant culture makes 01/01/2018 read as January 1 on any machine. SpecifyKind
            // marks the value as UTC, because FromDateTimeUtc rejects any other kind.
            s_from = NodaTime.Instant.FromDateTimeUtc(DateTime.SpecifyKind(DateTime.Parse("01/01/2018", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc));
            s_until = NodaTime.Instant.FromDateTimeUtc(DateTime.SpecifyKind(DateTime.Parse("01/01/2019", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc));
            foreach (var tzi in TimeZoneInfo.GetSystemTimeZones())
            {
                // Without a TZDB mapping the Windows id is passed through as is, and
                // GetZoneIntervals then falls back to its UTC interval.
                var zoneId = TzdbDateTimeZoneSource.Default.WindowsMapping.PrimaryMapping.TryGetValue(tzi.Id, out var tzdbId) ? tzdbId : tzi.Id;
                foreach (var zi in GetZoneIntervals(zoneId))
                {
                    s_adaptiveMappingInfo.Add(new Map(zi.Name /* fake Tzdb Id*/, tzi));
                }
            }
            #endregion
        }

        /// <summary>
        /// Довольно примитивно сопоставляет zonekey (новый формат) и tzi (см. колонку timezone в таблице tblbroker).
        /// </summary>
        public static TimeZoneInfo GetByShortName(string shortName)
        {
            // The comparison is ordinal and case-sensitive. A miss yields default(Map), so the
            // result is null.
            return s_adaptiveMappingInfo.FirstOrDefault(x => x.IdeId == shortName).TimeZoneInfo;
        }

        private static IEnumerable<ZoneInterval> GetZoneIntervals(string id, DateTime? from = null)
        {
            // GetZoneOrNull returns null for an unknown id, which sends that id to the UTC
            // fallback.
            if (id != null && DateTimeZoneProviders.Tzdb.GetZoneOrNull(id) is DateTimeZone zone)
            {
                var start = from != null ? NodaTime.Instant.FromDateTimeUtc(DateTime.SpecifyKind(from.Value, DateTimeKind.Utc)) : s_from;
                return zone.GetZoneIntervals(start, s_until);
            }
            else
            {
                // Zero standard and zero savings offsets over the same 2018 window. Each unmapped
                // system zone is therefore recorded under the name "UTC".
                return new[] { new ZoneInterval("UTC", 
                                                s_from,
                                                s_until,
                                                Offset.Zero, Offset.Zero)
                };
            }
        }

        public static string GetShortName(TimeZoneInfo timeZoneInfo)
        {
            // A miss yields default(Map), so the result is null.
            return s_adaptiveMappingInfo.FirstOrDefault(x => x.TimeZoneInfo == timeZoneInfo).IdeId;
        }
    }
}
