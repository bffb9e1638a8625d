using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AgenaClock
{
    /// <summary>
    /// The form that picks the system time zone a clock entry shows.
    /// </summary>
    internal interface ISelectTimeZoneFormService
    {
        AlroniaTimeZone TimeZone { get; set; }
        void Show();
    }
}
