using System;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// Time zones by system id: the zone, its abbreviation (the initials of its standard or daylight name at the
    /// given time; a name of one word, as Mono gives them, e.g. "JST", is the abbreviation itself) and that full name.
    /// An unknown id gives null.
    /// </summary>
    internal sealed class Legacy : ILegacy
    {
        public TimeZoneInfo GetTimeZoneInfoById(string id)
        {
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(id);
            }
            catch (TimeZoneNotFoundException)
            {
                return null;
            }
            catch (InvalidTimeZoneException)
            {
                return null;
            }
        }

        public string GetTimeZoneAbbreviationById(string id, DateTime time)
        {
            var fullName = GetTimeZoneFullNameById(id, time);
            return fullName == null || fullName.IndexOf(' ') < 0 ? fullName : new string(fullName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(word => char.ToUpperInvariant(word[0])).ToArray());
        }

        public string GetTimeZoneFullNameById(string id, DateTime time)
        {
            var zone = GetTimeZoneInfoById(id);
            if (zone == null)
                return null;
            return zone.IsDaylightSavingTime(TimeZoneInfo.ConvertTime(time, zone)) ? zone.DaylightName : zone.StandardName;
        }
    }
}
