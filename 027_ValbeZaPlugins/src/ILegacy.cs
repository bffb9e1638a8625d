using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Time-zone look-ups by system time-zone id.
    /// </summary>
    public interface ILegacy
    {
        TimeZoneInfo GetTimeZoneInfoById(string id);
        string GetTimeZoneAbbreviationById(string id, DateTime time);
        string GetTimeZoneFullNameById(string id, DateTime time);
    }
}
