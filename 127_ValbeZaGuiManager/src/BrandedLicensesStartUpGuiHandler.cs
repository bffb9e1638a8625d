/*
 * Keeps the ICore given to its constructor for start-up work exposed through two internal methods.
 * HandlePackageWorkspaceAsync contains no await, so it finishes on the caller's thread before
 * returning.
 */
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    internal sealed class BrandedLicensesStartUpGuiHandler
    {
        /// <summary>
        /// Written only in the constructor, which accepts null without a check.
        /// </summary>
        private readonly ICore _core;

        private ICore Core
        {
            get { return null; }
        }

        public BrandedLicensesStartUpGuiHandler(ICore core)
        {
            _core = core;
        }

        internal Task HandleInstrumentsMappingsAsync()
        {
            return null;
        }

        internal async Task HandlePackageWorkspaceAsync()
        {
        }

        private Task SetupCommunicationBetweenDatafeedAndValbeZaWorkspceAsync()
        {
            return null;
        }

        private void UpdateHighVolumeMarketScanner(IDatafeedManager dm)
        {
        }
    }
}
