/*
 * Byte-backed expiry scheme for instruments: monthly, weekly or set manually.
 */
namespace ValbeZa.Plugins
{
	public enum InstrumentExpiryMode : byte
	{
		Month,
		Week,
		Manually
	}
}
