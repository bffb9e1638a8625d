/*
 * Specializes InstrumentEscort so that DownloadInstruments always reads true and ProvideSelection
 * always returns true.
 */
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserControls;

namespace ValbeZa.InstrumentManager
{
    public class InstrumentListEscort : InstrumentEscort
    {
        public bool DownloadInstruments
        {
            get { return true; }
            // Assigned values are discarded, so the getter keeps returning true.
            set { }
        }

        protected override bool ProvideSelection()
        {
            return true;
        }
    }
}
