/*
 * Keeps the ICore passed to its constructor and offers one method to read OptionParameter values
 * and one to save a list of them.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.InstrumentManager.OptionsManager
{
    internal class OptionsSaver
    {
        private readonly ICore _core;

        public OptionsSaver(ICore core)
        {
            _core = core;
        }

        /// <summary>
        /// Callers receive null rather than an empty sequence, so they must check for null before
        /// enumerating.
        /// </summary>
        public IEnumerable<OptionParameter> ReadOptionParameters()
        {
            return null;
        }

        internal void SaveOptionParameters(IList<OptionParameter> optionParameters)
        {
        }
    }
}
