/*
 * Declares the application-wide settings plugin: the directory layout for user, data and
 * program-data folders, database access, navigation and stream URLs, display colors, workspace and
 * GUI choices, mail server details, remembered history requests and templates, alerts, access
 * tokens, the instruments cache and free-form system properties. Most values are settable through
 * properties, and Save takes a silent flag that defaults to true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using ValbeZa.Plugins.BrowserComponent;
using ValbeZa.Plugins.Xml.Alerts;

namespace ValbeZa.Plugins
{
    public interface ISettings : IPlugin
    {
        /// <summary>
        /// Folder paths; members without setters are read-only to callers, while UserDirectory and
        /// DataDirectory can be reassigned.
        /// </summary>
        string ExecutableDir { get; }
        string UtilsDir { get; }
        string UserDirectory { get; set; }
        string DataDirectory { get; set; }
        string ApplicationHistoryCacheDir { get; }
        string ReplayDataDir { get; }
        string WorkspacesDir { get; }
        string TemplatesDir { get; }
        string SoundsDir { get; }
        string TempDir { get; }
        string CacheDir { get; }
        string SkinsDir { get; }
        string HelpDir { get; }
        string SystemTechnicalAnalysisDir { get; }
        string UserTechnicalAnalysisDir { get; }
        string UserCodeDirectory { get; }
        string LogsDir { get; }

        string CurrentLanguage { get; set; }
        string CurrentCulture { get; set; }

        string ValmeTorDir { get; }
        string ImportedPackagesDir { get; }
        string FixDataDir { get; }

        /// <summary>
        /// The ProgramData-prefixed paths form a second set of folders beside the ones above, for
        /// settings, sounds, ValmeTor, user code, templates, workspaces and skins.
        /// </summary>
        string ProgramDataSettingsDir { get; }
        string ProgramDataSoundsDir { get; }
        string ProgramDataValmeTorDir { get; }
        string ProgramDataUserCodeDir { get; }
        string ProgramDataTemplatesDir { get; }
        string ProgramDataWorkspacesDir { get; }
        string ProgramDataSkinsDir { get; }

        /// <summary>
        /// Both the database file path and connection string are read-only;
        /// CreateDatabaseConnection returns a System.Data IDbConnection.
        /// </summary>
        string DatabaseFilePath { get; }
        string DatabaseConnectionString { get; }

        int LimitsOverflowMinPeriodicity { get; }

        /// <summary>
        /// The URL lists are handed out as IList, whose Add and Remove are open to callers; only
        /// the default navigation URL has a setter.
        /// </summary>
        IList<NavigateUrl> NavigationUrls { get; }
        IList<NavigateUrl> TvStreamUrls { get; }
        IList<NavigateUrl> PriveUrls { get; }
        NavigateUrl DefaultNavigationUrl { get; set; }
        
        IList<Color> Level2Colors { get; set; }

        Color LogErrorMessageDisplayColor { get; }
        Color LogWarningMessageDisplayColor { get; }
        Color LogAlertMessageDisplayColor { get; }

        string Workspace { get; set; }
        /// <summary>
        /// Marked Obsolete, so code that still uses it is flagged at build time.
        /// </summary>
        [Obsolete]
        string WorkspaceDefault { get; set; }
        TimeSpan WorkspaceAutoSaveInterval { get; set; }

        // GUI additional settings
        GuiStyles GuiStyle { get; set; }
        string GuiSkin { get; set; }
        Align TabAlign { get; set; }

        Version Version2Skip { get; set; }
        /// <summary>
        /// The last history request is kept separately for a single chart and for a chart group,
        /// and the group also has a list of requests.
        /// </summary>
        DatafeedHistoryRequest LastSingleChartHistoryRequest { get; set; }
        DatafeedHistoryRequest LastChartGroupHistoryRequest { get; set; }
        List<DatafeedHistoryRequest> LastChartGroupHistoryRequests { get; set; }

        List<IAlertSetting> Alerts { get; }

        /// <summary>
        /// Template choices are kept per category string, with a matching setter method taking the
        /// category and value.
        /// </summary>
        string LastSelectedTemplate(string category);
        void SetLastSelectedTemplate(string category, string value);

        string LastSaveDir { get; set; }
        bool ShowReleaseNotes { get; set; }
        /// <summary>
        /// Datafeeds and brokers to restore are identified by integers.
        /// </summary>
        IEnumerable<int> Datafeeds2Restore { get; set; }
        IEnumerable<int> Brokers2Restore { get; set; }
        /// <summary>
        /// A string-keyed store of arbitrary objects.
        /// </summary>
        IDictionary<string, object> Dictionary { get; }

        BackupSettings BackupSettings { get; set; }
        AlroniaClockSettings AlroniaClockSettings { get; set; }
        /// <summary>
        /// The built-in plug-ins' own settings (the clock's time zones).
        /// </summary>
        PluginPropertiesSettings PluginProperties { get; }

        IWatchSettings DefaultWatchSettings { get; set; }

        /// <summary>
        /// Mail server settings; IsMailServerDefault is read-only, the others are settable.
        /// </summary>
        bool IsMailServerDefault { get; }
        string MailServer { get; set; }
        int MailPort { get; set; }
        bool MailUserSSL { get; set; }
        string MailLogin { get; set; }
        string MailPassword { get; set; }
        string MailDefaultFromAddress { get; set; }

        string GetSupportEmail(SupportEmailType supportType);
        string LicenseEmail { get; }

        bool BuildWithDebugInfo { get; set; }
        bool ForceEnableApiLog { get; set; }
        /// <summary>
        /// Write-only: it has only a setter, so callers cannot read the value back through this
        /// interface.
        /// </summary>
        string SettingsDirToRemoveOnStartUp { set; }

        /// <summary>
        /// Free-form system properties stored and read as string key and string value.
        /// </summary>
        string GetSystemProperty(string key);
        void SetSystemProperty(string key, string value);

        string GetDatabaseId();
        IDbConnection CreateDatabaseConnection();

        IAccessTokensStore AccessTokensStore { get; }
        
        /// <summary>
        /// The permanent instruments cache can be replaced through the setter or reset through
        /// ResetPermanentInstrumentsCache.
        /// </summary>
        InstrumentsCache PermanentInstrumentsCache { get; set; }
        List<string> FavoriteFundamentals { get; }

        /// <summary>
        /// Both are nullable, so null is an allowed value for the last UTC offset and the last
        /// maintenance time.
        /// </summary>
        TimeSpan? LastUtcOffset { get; set; }
        DateTime? LastInstrumentsMaintenanceTimestamp { get; set; }

        void ResetPermanentInstrumentsCache();

        /// <summary>
        /// silent defaults to true when no argument is given.
        /// </summary>
        void Save(bool silent = true);
    }
}
