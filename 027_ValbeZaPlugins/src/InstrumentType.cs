/*
 * Instrument kinds numbered 0 to 5 in order, with Unknown pinned at 99.
 */
namespace ValbeZa.Plugins
{
	public enum InstrumentType
	{
		Future,
		Stock,
		Index,
		Currency,
		Option,
        CFD,
        Unknown = 99
	}
}
