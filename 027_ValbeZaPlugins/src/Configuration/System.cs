/*
 * Configuration shapes for commission collection and usage statistics. The commission section
 * holds two independent upload flags taken from attributes. The usage-statistics section is a
 * usageStatistics element with an enabled flag and three lists of excluded contexts, modules and
 * events. Its per-event properties consult only the excluded-events list through one shared
 * lookup. IUsageStatisticsSettings gives access to such a configuration object.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins.Xml;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class ValbeZaCommissionCollectorConfiguration : ConfigurationBase
    {
        private bool _upload;
        private bool _uploadV2;

        [XmlAttribute("upload")]
        public bool Upload
        {
            get { return _upload; }
            set { _upload = value;
                }
        }

        [XmlAttribute("uploadV2")]
        public bool UploadV2
        {
            get { return _uploadV2; }
            set { _uploadV2 = value;
                }
        }
    }

    /// <summary>
    /// When this class is the document root, its element is named usageStatistics.
    /// </summary>
    [XmlRoot("usageStatistics")]
    public class ValbeZaUsageStatisticsConfiguration
    {
        private List<string> _excludeContexts;

        private List<string> _excludeModules;

        private List<string> _excludeEvents;

        private bool _isEnabled;

        /// <summary>
        /// Each repeated excludeContext element adds one entry, and the same holds for the module
        /// and event lists below.
        /// </summary>
        [XmlElement("excludeContext")]
        public List<string> ExcludeContextList
        {
            get
            {
                return _excludeContexts;
            }
            set {
                _excludeContexts = value;
            }
        }

        [XmlElement("excludeModule")]
        public List<string> ExcludeModulesList
        {
            get {
                return _excludeModules;}
            set
            {
                _excludeModules = value;
            }
        }

        [XmlElement("excludeEvent")]
        public List<string> ExcludeEventList
        {
            get {
                return _excludeEvents; }
            set {
                _excludeEvents = value;
                }
        }

        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get {
                return _isEnabled; }
            set {
                _isEnabled = value;
                }
        }

        /// <summary>
        /// Statistics are collected; each event below unless it is in the excluded events.
        /// </summary>
        public bool IsActive => Enabled;
        /// <summary>
        /// None of these checks Enabled, so a caller must also test IsActive to know whether the
        /// event is actually recorded.
        /// </summary>
        public bool IsGeneralWindowCreatedEnabled => IsEventEnabled("GeneralWindowCreated");
        public bool IsChartWindowCreatedEnabled => IsEventEnabled("ChartWindowCreated");
        public bool IsDataFeedCreatedEnabled => IsEventEnabled("DataFeedCreated");
        public bool IsAccountCreatedEnabled => IsEventEnabled("AccountCreated");
        public bool IsWindowOpenedEnabled => IsEventEnabled("WindowOpened");
        public bool IsElementClickedEnabled => IsEventEnabled("ElementClicked");

        /// <summary>
        /// A null excluded list enables every event. Otherwise the match is exact and
        /// case-sensitive: with excludeEvent WindowOpened, IsWindowOpenedEnabled is false, but an
        /// entry written windowopened excludes nothing.
        /// </summary>
        private bool IsEventEnabled(string name)
        {
            return _excludeEvents == null || !_excludeEvents.Contains(name);
        }
    }

    /// <summary>
    /// A component of the core that gives the usage-statistics configuration in place of the main service's.
    /// </summary>
    public interface IUsageStatisticsSettings
    {
        ValbeZaUsageStatisticsConfiguration Configuration { get; }
    }
}
