/*
 * Holds a configuration document and a datafeed system type, both set once in the constructor, for
 * discovering an external trading platform. The instance methods ProcessArguments, Start and
 * Execute return without doing any work, and the static CreateDescription returns null for any
 * path or withStop value.
 */
namespace PlatformDiscovery
{
    #region using

    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Tasks;
    using InteractiveBrokersDatafeed;
    using System.Diagnostics;
    using System.Xml;
    using WindowNavigation;

    #endregion

    internal class PlatformDetector
    {
        private readonly XmlDocument configDocument;
        private readonly DatafeedSystemType systemType;
        internal readonly bool isAvailable;
        private readonly ICore core;
        private Process process;

        /// <summary>
        /// Only configDocument and systemType are assigned here; the other fields keep their
        /// default values.
        /// </summary>
        public PlatformDetector(TwsDatafeed datafeed, XmlDocument configDocument, DatafeedSystemType systemType)
        {
            this.configDocument = configDocument;
            this.systemType = systemType;
        }

        #region Public methods

        public void Execute(AlroniaCancellationToken token)
        {
        }

        public void ProcessArguments(string[] twsConfigFilePaths)
        {
        }

        public void Start()
        {
        }

        #endregion Public methods

        #region Static public methods

        internal static ExternalPlatformDescription CreateDescription(string twsConfigFilePath, bool withStop = true)
        {
            return null;
        }
        #endregion Static public methods
    }
}
