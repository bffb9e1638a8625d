using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.UserCode
{
    /// <summary>
    /// What user code and the scanning escort read from the platform: the instrument lists of the core that the
    /// API manager runs in.
    /// </summary>
    public static class Providers
    {
        internal static ICore Core { get; set; }

        /// <summary>
        /// The static instrument lists, then the dynamic ones; empty before the API manager is initialised.
        /// </summary>
        public static List<IInstrumentsList> Instruments
        {
            get
            {
                var manager = Core?.InstrumentManager;
                if (manager == null)
                    return new List<IInstrumentsList>();
                return (manager.GetStaticInstrumentLists() ?? Enumerable.Empty<IInstrumentsList>())
                    .Concat(manager.GetDynamicInstrumentLists() ?? Enumerable.Empty<IInstrumentsList>()).ToList();
            }
        }
    }
}
