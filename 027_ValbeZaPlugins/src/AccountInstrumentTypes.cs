/*
 * Wraps an account's set of instrument types in a settable InstrumentTypes property, next to a
 * MarketsOnly flag and an Intersect method that returns an InstrumentTypes value.
 */
namespace ValbeZa.Plugins
{
    public class AccountInstrumentTypes
	{
        public InstrumentTypes InstrumentTypes { get; set; }
        public bool MarketsOnly
        {
            get { return true; }
            set
            {
            }
        }

        public AccountInstrumentTypes()
        {
        }

        public AccountInstrumentTypes(InstrumentTypes instrumentTypes)
        {
        }

        public InstrumentTypes Intersect(AccountInstrumentTypes other)
        {
            return InstrumentTypes;
        }

    }

}
