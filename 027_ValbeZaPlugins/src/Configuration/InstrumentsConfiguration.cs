/*
 * Binds the instruments section; validation needs futuresCalendar and exchanges present, since a
 * missing one is null and throws NullReferenceException, while optionsCalendar and symbols go
 * unchecked.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class InstrumentsConfiguration : ConfigurationBase
	{
		[XmlElement("futuresCalendar")]
		public InstrumentsFuturesCalendarConfiguration FuturesCalendar { get; set; }

		[XmlElement("exchanges")]
		public InstrumentsExchangesTradingConfiguration ExchangesTradingConfiguration { get; set; }

		[XmlElement("optionsCalendar")]
		public OptionsCalendarConfiguration OptionsCalendar { get; set; }

		/// <summary>
		/// Repeated metalPositionSymbol elements without a wrapper, one symbol each.
		/// </summary>
		[XmlElement("metalPositionSymbol")]
		public string[] MetalPositionSymbols { get; set; }

		public override void Validate()
		{
			FuturesCalendar.Validate();
			ExchangesTradingConfiguration.Validate();
		}
	}
}
