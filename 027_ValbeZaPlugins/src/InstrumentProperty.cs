/*
 * Names the instrument attributes, from ISIN and name through trading hours, symbol and master
 * instrument.
 */
namespace ValbeZa.Plugins
{
	public enum InstrumentProperty
	{
		ISIN,
		Name,
		InstrumentType,
		Exchange,
		Currency,
		Margin,
		TickSize,
		PointValue,
		DefaultOrderSize,
		HistoricalLayers,
		Expiry,
		MainSector,
		DetailSector,
		TradingHours,
		Symbol,
		MasterInstrument
	}
}
