/*
 * Holds four calendar service addresses read from XML, along with four constant default addresses.
 * The properties are not initialised from the constants, so an element missing from the XML leaves
 * its property null.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaFinancialCalendarsConfiguration
	{
		/// <summary>
		/// Only this default contains a {0} format slot. It has to be filled, for example with
		/// string.Format, before it is a complete address. The other three defaults are complete as
		/// written.
		/// </summary>
		public const string DefaultDividendsCalendarUrl = "https://{0}.investing.com/dividends-calendar/Service/getCalendarFilteredData";
		public const string DefaultEarningsCalendarUrl = "https://endpoints.investing.com/earnings/v1/instruments/earnings";
		public const string DefaultEconomicCalendarUrl = "https://endpoints.investing.com/pd-instruments/v1/calendars/economic/events/occurrences";
		public const string DefaultHolidayCalendarUrl = "https://endpoints.investing.com/pd-instruments/v1/calendars/holidays";

		[XmlElement("dividendsCalendarUrl")]
		public string DividendsCalendarUrl { get; set; }

		[XmlElement("earningsCalendarUrl")]
		public string EarningsCalendarUrl { get; set; }

		[XmlElement("economicCalendarUrl")]
		public string EconomicCalendarUrl { get; set; }

		[XmlElement("holidayCalendarUrl")]
		public string HolidayCalendarUrl { get; set; }

		public void Validate()
		{ }
	}
}
