/*
 * Holds the application's settings as a plugin: folder paths, the settings database location,
 * interface choices, mail settings, chart history requests, alerts and a free-form key/value
 * dictionary. Two XML files back it. A per-user Settings.xml in the user directory is written from
 * SettingsState, and a per-machine Settings4Machine.xml in the data directory is written from
 * SettingsState4Machine. Load reads from the paths Init sets, copies the deserialized state into
 * typed fields, and Save (also called by Unload) copies the fields back into the same state object
 * before writing both files. A few setters write straight into the state objects, and a separate
 * system-settings XML file is read and written one key at a time.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.BrowserComponent;
using ValbeZa.Plugins.Xml;
using ValbeZa.Plugins.Xml.Alerts;
using ValbeZa.Helper;
using System.Data.SqlServerCe;

#endregion

namespace ValbeZa.Settings
{
    public sealed partial class Settings : PluginBaseImpl, ISettings
    {
        #region Fields

        /// <summary>
        /// Returned by Id as the plugin's identity.
        /// </summary>
        private static readonly Guid _guid = new Guid("B31399FE-416E-4f83-97C1-C16F73E3AE64");
        /// <summary>
        /// This one object is both filled by Load and written back by CreateSettingsState.
        /// MailSettings is created up front so the mail getters work before Load runs, or when no
        /// settings file exists.
        /// </summary>
        private SettingsState _settingsState = new SettingsState { MailSettings = new MailSettings() };
        /// <summary>
        /// Machine-wide state, such as the workspace and the last data directory, kept in
        /// Settings4Machine.xml under the data directory rather than in the user file.
        /// </summary>
        private SettingsState4Machine _settingsState4Machine = new SettingsState4Machine();
        /// <summary>
        /// Defaults from PathTools. Init may later replace _userPath and _userCodePath, but the
        /// other user subfolders below keep these defaults.
        /// </summary>
        private string _userPath = PathTools.System.UserDirectory;
        private string _dataPath = PathTools.System.DataDirectory;
        private string _templatesPath = PathTools.System.UserTemplates;
        private string _workspacesPath = PathTools.System.UserWorkspaces;
        private string _soundsPath = PathTools.System.UserSounds;
        private string _tempPath = PathTools.System.TempDirectory;
        private string _cachePath = PathTools.System.CacheDirectory;
        private string _skinsPath = PathTools.System.UserSkins;
        private string _systemTechnicalAnalysisPath = PathTools.System.SystemTechnicalAnalysisDir;
        private string _userTechnicalAnalysisPath = PathTools.System.UserTechnicalAnalysisDir;
        private string _userCodePath = PathTools.System.UserCodeDir;
        private string _importedPackagesPath = PathTools.System.UserImportedPackagesDir;


        /// <summary>
        /// Empty means unset. CreateSettingsState saves an empty culture as the invariant culture's
        /// name.
        /// </summary>
        private string _currentLanguage = String.Empty;
        private string _currentCulture = String.Empty;
        private string _executablePath = PathTools.System.ExecutableDir;
        private string _utilsPath = PathTools.System.UtilsDir;
        private string _logsPath = PathTools.System.LogsDir;
        private string _helpPath = PathTools.System.HelpDir;
        private string _fixDataPath = PathTools.System.FixDataDir;
        private string _externalInstrumentsListsDir = PathTools.System.ExternalInstrumentsListsDir;

        /// <summary>
        /// Default database location. Init replaces both values when the core supplies a data
        /// directory.
        /// </summary>
        private string _databaseFilePath = DatabaseCache.DefaultDatabase.FullFilepath;
        private string _databaseConnectionString = DatabaseCache.DefaultDatabase.ConnectionString;

        /// <summary>
        /// Fixed at 5; the property that exposes it has no setter.
        /// </summary>
        private int _limitsOverflowMinPeriodicity = 5;
        /// <summary>
        /// Null until Load restores it, a setter assigns it, or the getter falls back to the first
        /// navigation URL.
        /// </summary>
        private NavigateUrl _defaultNavigationUrl;
        /// <summary>
        /// The URL lists are readonly and refilled in place, so references handed out by the
        /// properties stay valid across Load.
        /// </summary>
        private readonly List<NavigateUrl> _navigationUrls = new List<NavigateUrl>();
        private readonly List<NavigateUrl> _tvStreamUrls = new List<NavigateUrl>();
        private readonly List<NavigateUrl> _priveUrls = new List<NavigateUrl>();

        /// <summary>
        /// Last template chosen per category name.
        /// </summary>
        private readonly Dictionary<string, string> _lastSelectedTemplates = new Dictionary<string, string>();

        /// <summary>
        /// Ids kept as lists and saved as one string joined with ListSeparator.
        /// </summary>
        private readonly List<int> _datafeeds2Restore = new List<int>();
        private readonly List<int> _brokers2Restore = new List<int>();

        /// <summary>
        /// Free-form values. GetSupportEmail and LicenseEmail look up keys here, and every entry is
        /// saved as a key/value item.
        /// </summary>
        private readonly IDictionary<string, object> _dictionary = new Dictionary<string, object>();
        private IWatchSettings _watchSettings;
        private IAccessTokensStore _accessTokensStore;
        /// <summary>
        /// Null means the default six-colour palette, applied lazily by the getter or on save.
        /// </summary>
        private IList<Color> _level2Colors;
        private string _logErrorMessageDisplayColor;
        /// <summary>
        /// Kept as a colour name; Load keeps this Orange default when the file stores none.
        /// </summary>
        private string _logWarningMessageDisplayColor = (KnownColor.Orange).ToString();
        private TimeSpan _workspaceAutoSaveInterval;
        private GuiStyles _guiStyle;
        private string _guiSkin = string.Empty;
        /// <summary>
        /// Null means no alignment was stored.
        /// </summary>
        private Align? _tabAlign;
        private Version _version2SkipVersion;
        private DatafeedHistoryRequest _lastSingleChartHistoryRequest;
        private DatafeedHistoryRequest _lastChartGroupHistoryRequest;
        private List<DatafeedHistoryRequest> _lastChartGroupHistoryRequests;
        private IList<TimeFrame> _selectedPeriodicies;
        private string _lastSaveDir;
        private bool _showReleaseNotes = true;

        private readonly List<IAlertSetting> _alerts = new List<IAlertSetting>();
        private BackupSettings _backupSettings;
        private InstrumentsCache _permanentInstrumentsCache;
        private AlroniaClockSettings _agenaClockSettings;
        private List<string> _favoriteFundamentals;

        /// <summary>
        /// Both are saved as strings: the offset in the invariant "c" TimeSpan format, the date as
        /// is.
        /// </summary>
        private TimeSpan? _lastUtcOffset;
        private DateTime? _snoozeInstrumentsImportUntilDate;
        private bool _mailUserSSL = true;
        #endregion

        #region Properties
        public override Guid Id
        {
            get { return _guid; }
        }

        public override string Name
        {
            get { return "Settings"; }
        }

        public override string Description
        {
            get { return null; }
        }

        /// <summary>
        /// Plugin setup
        /// </summary>
        /// <param name="core"></param>
        public override void Init(ICore core)
        {
            // The base setup runs before the directory overrides are applied.
            base.Init(core);

            // The -UserDirectory and data directory start-up choices of the core win over the
            // defaults.
            if (!String.IsNullOrEmpty(core.GetUserDirectory()))
            {
                _userPath = core.GetUserDirectory();
                // Only the user code folder is re-based under the new user path; templates,
                // workspaces, sounds and skins keep their default locations.
                _userCodePath = Path.Combine(_userPath, "UserCode");
            }
            if (!String.IsNullOrEmpty(core.GetDataDirectory()))
            {
                _dataPath = core.GetDataDirectory();
                // The settings database stands in the data directory.
                var database = new DatabaseCache.Database(Path.Combine(_dataPath, Path.GetFileName(DatabaseCache.DefaultDatabase.FullFilepath)));
                _databaseFilePath = database.FullFilepath;
                _databaseConnectionString = database.ConnectionString;
            }
        }

        #region Tools
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CorrectPath(string path)
        {
            return path;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSettingSafeNonGeneric(string input, bool fromList = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettingsSafe(string input)
        {
        }
        #endregion

        public override void Load()
        {
            // Runs before either settings file is read.
            MigrateDatabaseIfRequired();

            // The machine file is read first: it names the data directory last used.
            var machineFile = Path.Combine(_dataPath, SettingsFile4Machine);
            // With no machine file, the fresh SettingsState4Machine from the field initializer is
            // kept.
            if (File.Exists(machineFile))
            {
                using (var stream = File.OpenRead(machineFile))
                    _settingsState4Machine = (SettingsState4Machine)CreateSerializer4UserDirectory().Deserialize(stream);
            }

            var settingsFile = Path.Combine(_userPath, SettingsFile);
            // With no user file, Load stops here and every user field keeps its default, while the
            // machine state read above stays in effect.
            if (!File.Exists(settingsFile))
                return;

            // A malformed file makes Deserialize throw, which aborts the rest of Load.
            using (var stream = File.OpenRead(settingsFile))
                _settingsState = (SettingsState)CreateSerializer().Deserialize(stream);

            var state = _settingsState;
            // Files that lack a mail section get an empty one, so the mail properties never see
            // null.
            if (state.MailSettings == null)
                state.MailSettings = new MailSettings();

            // Each list is cleared and refilled rather than replaced; a null saved list leaves it
            // empty.
            ReplaceUrls(_navigationUrls, state.NavigationUrls);
            ReplaceUrls(_tvStreamUrls, state.TVStreamUrls);
            ReplaceUrls(_priveUrls, state.PriveUrls);
            _defaultNavigationUrl = state.DefaultNavigationUrl?.ToNavigationUrl();
            _logErrorMessageDisplayColor = state.LogErrorMessageDisplayColor;
            // A missing warning colour keeps the Orange default, but the error colour has no
            // default and may end up null.
            _logWarningMessageDisplayColor = state.LogWarningMessageDisplayColor ?? _logWarningMessageDisplayColor;
            // The value is written by CreateSettingsState in the invariant "c" format. For
            // example, "00:05:00" parses to five minutes, and an empty or missing value gives
            // zero.
            _workspaceAutoSaveInterval = String.IsNullOrEmpty(state.WorkspaceAutoSaveInterval)
                ? TimeSpan.Zero
                : TimeSpan.Parse(state.WorkspaceAutoSaveInterval, CultureInfo.InvariantCulture);
            _guiStyle = state.GuiStyle;
            _guiSkin = state.GuiSkin ?? String.Empty;
            // Enum.Parse is case sensitive and throws on a name that Align does not define.
            _tabAlign = String.IsNullOrEmpty(state.TabAlign) ? (Align?)null : (Align)Enum.Parse(typeof(Align), state.TabAlign);
            _currentLanguage = state.Language ?? String.Empty;
            _currentCulture = state.Culture ?? String.Empty;
            // Stored requests are turned back into live DatafeedHistoryRequest objects through
            // Core.
            _lastSingleChartHistoryRequest = state.LastSingleHistoryRequest?.GetDatafeedHistoryRequest(Core);
            _lastChartGroupHistoryRequest = state.LastGroupHistoryRequest?.GetDatafeedHistoryRequest(Core);
            _lastChartGroupHistoryRequests = state.LastGroupHistoryRequests?.Select(r => r.GetDatafeedHistoryRequest(Core)).ToList();
            _selectedPeriodicies = state.SelectedPeriodicies;
            // FromHtml accepts the names or "#RRGGBB" strings that CreateSettingsState writes with
            // ToHtml.
            _level2Colors = state.Level2Colors?.Select(ColorTranslator.FromHtml).ToList();
            _watchSettings = state.DefaultWatchSettings;
            // Cleared first so a second Load does not duplicate the alerts already held.
            _alerts.Clear();
            if (state.Alerts != null)
                _alerts.AddRange(state.Alerts);
            _lastSelectedTemplates.Clear();
            // If a key appears twice, the later entry wins.
            foreach (var template in state.LastSelectedTemplates ?? new List<KeyValue<string, string>>())
                _lastSelectedTemplates[template.Key] = template.Value;
            _lastSaveDir = state.LastSaveDir;
            _showReleaseNotes = state.ShowReleaseNotes;
            // These go through the property setters, which clear and refill the lists. For
            // example, "3;7" gives [3, 7]. A non-numeric entry makes Int32.Parse throw.
            Datafeeds2Restore = ParseIds(state.Datafeeds2Restore);
            Brokers2Restore = ParseIds(state.Brokers2Restore);
            _dictionary.Clear();
            foreach (var item in state.Dictionary ?? new List<SettingsState.DictionaryItem>())
                _dictionary[item.Key] = item.Value;
            // The mirror field must follow the loaded mail section, because the MailUserSSL getter
            // reads the field and not the state.
            _mailUserSSL = state.MailSettings.UserSSL;
            // The Version constructor throws on a malformed string; an empty string means no
            // version is skipped.
            _version2SkipVersion = String.IsNullOrEmpty(state.Version2Skip) ? null : new Version(state.Version2Skip);
            _backupSettings = state.BackupSettings;
            _agenaClockSettings = state.AlroniaClockSettings;
            _permanentInstrumentsCache = state.PermanentInstrumentsCache;
            _snoozeInstrumentsImportUntilDate = state.SnoozeInstrumentsImportUntilDate;
            _lastUtcOffset = String.IsNullOrEmpty(state.LastUtcOffset)
                ? (TimeSpan?)null
                : TimeSpan.Parse(state.LastUtcOffset, CultureInfo.InvariantCulture);
            // Empty entries are dropped, so "a;;b" gives [a, b]. A null stored string leaves the
            // list null rather than empty.
            _favoriteFundamentals = state.FavoriteFundamentals?.Split(new[] { ListSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
		}

        /// <summary>
        /// Clears the target list and, when saved data exists, fills it with NavigateUrl objects
        /// converted from the stored entries.
        /// </summary>
        private static void ReplaceUrls(List<NavigateUrl> urls, List<SettingNavigateUrl> saved)
        {
            urls.Clear();
            if (saved != null)
                urls.AddRange(saved.Select(url => url.ToNavigationUrl()));
        }

        /// <summary>
        /// Splits on ListSeparator and parses each part with the invariant culture. Null or empty
        /// input gives an empty list. For example, "12;;5" gives [12, 5].
        /// </summary>
        private static IEnumerable<int> ParseIds(string ids)
        {
            return (ids ?? String.Empty).Split(new[] { ListSeparator }, StringSplitOptions.RemoveEmptyEntries)
                                        .Select(id => Int32.Parse(id, CultureInfo.InvariantCulture)).ToList();
        }

        public override void Unload()    
        {
            // Both files are written on unload; any I/O or serialization exception from Save
            // propagates to the caller.
            Save();
		}

        private string _settingsDirToRemoveOnStartUp = string.Empty;
        public string SettingsDirToRemoveOnStartUp
        {
            private get { return _settingsDirToRemoveOnStartUp; }
            // The value goes into the machine state as well, so the next machine save writes it to
            // Settings4Machine.xml. Its getter is private.
            set
            {
                _settingsDirToRemoveOnStartUp = value;
                _settingsState4Machine.LastSettingsDirToRemoveOnStartUp = value;

            }
        }
         

        /// <summary>
        /// Path to user directory
        /// </summary>

        public string UserDirectory
        {
            get { return _userPath; }
            // Only the field changes. The user code path and the other user folders are not
            // re-based, and the machine state is not touched. The next SaveSettings writes
            // Settings.xml to this folder.
            set { _userPath = value; }
        }

        public string DataDirectory
        {
            get { return _dataPath; }
            // The machine state records the new folder, but the database path and connection
            // string still point at the folder chosen in Init.
            set 
            { 
                _dataPath = value;
                _settingsState4Machine.LastDataDirectory = value;
            }
        }

        public string ApplicationHistoryCacheDir
        {
            // Worked out from DataDirectory on every call, so it follows later changes to the data
            // directory.
            get { return Path.Combine(DataDirectory, IBarsRequestHandler.ApplicationHistoryCacheFolderName); }
        }

        public string ReplayDataDir
        {
            get { return Path.Combine(DataDirectory, IBarsRequestHandler.ReplayDataFolderName); }
        }

        /// <summary>
        /// Path to Workspaces directory
        /// </summary>
        public string WorkspacesDir
        {
            get { return _workspacesPath; }
        }

        /// <summary>
        /// Path to Templates directory
        /// </summary>
        public string TemplatesDir
        {
            get { return _templatesPath; }
        }

        /// <summary>
        /// Path to Sounds Directory
        /// </summary>
        public string SoundsDir
        {
            get { return _soundsPath; }
        }

        /// <summary>
        /// Path to Temp directory
        /// </summary>
        public string TempDir
        {
            get { return _tempPath; }
        }

        /// <summary>
        /// Path to Cache directory
        /// </summary>
        public string CacheDir
        {
            get
            {
                // A "Cache" subfolder under the cache path is created on demand. Each call checks
                // the disk, and several calls return the same path.
                string path = Path.Combine(_cachePath, "Cache");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                return path;
            }
        }

        /// <summary>
        /// Path To skins directory
        /// </summary>
        public string SkinsDir
        {
            get { return _skinsPath; }
        }

        public string SystemTechnicalAnalysisDir
        {
            get { return _systemTechnicalAnalysisPath; }
        }

        public string UserTechnicalAnalysisDir
        {
            get { return _userTechnicalAnalysisPath; }
        }

        public string UserCodeDirectory
        {
            get { return _userCodePath; }
        }
        
        public string ImportedPackagesDir
        {
            get { return _importedPackagesPath; }
        }

        /// <summary>
        /// Current Language
        /// </summary>
        public string CurrentLanguage
        {
            get { return _currentLanguage; }
            set { _currentLanguage = value; }
        }

        /// <summary>
        /// Current Culture
        /// </summary>
        public string CurrentCulture
        {
            get { return _currentCulture; }
            set { _currentCulture = value; }
        }

        /// <summary>
        ///  Path to Executable Directory
        /// </summary>
        public string ExecutableDir
        {
            get { return _executablePath; }
        }

        /// <summary>
        /// Path to Utils Directory
        /// </summary>
        public string UtilsDir
        {
            get { return _utilsPath; }
        }

        /// <summary>
        /// Path to Logs Directory
        /// </summary>
        public string LogsDir
        {
            get { return _logsPath; }
        }

        /// <summary>
        /// Directory for Help Texts
        /// </summary>
        public string HelpDir
        {
            get { return _helpPath; }
        }

        public string FixDataDir
        {
            get { return _fixDataPath; }
        }

        public string ExternalInstrumentsListsDir
        {
            get { return _externalInstrumentsListsDir; }
        }

        /// <summary>
        /// Path and Filename of database
        /// </summary>
        public string DatabaseFilePath
        {
            get { return _databaseFilePath; }
        }

        /// <summary>
        /// Path to Valmetor Exe Directory
        /// </summary>
        public string ValmeTorDir
        {
            get
            {
                string s = PathTools.GetValmeTorDir();
                // Returns an empty string, never null, when no ValmeTor folder is known or the
                // folder no longer exists on disk.
                return !String.IsNullOrEmpty(s) ? Directory.Exists(s) ? s : "" : "";
            }
        }

        /// <summary>
        /// Database Connection string
        /// </summary>
        public string DatabaseConnectionString
        {
            get { return _databaseConnectionString; }
        }

        /// <summary>
        /// Overflow indicator: undelying timeframe for Limited periodicities that default to 'Days per Bar'.
        /// </summary>
        public Int32 LimitsOverflowMinPeriodicity
        {
            get { return _limitsOverflowMinPeriodicity; }
        }

        /// <summary>
        /// NavigationUrlsCollection.
        /// </summary>
        public IList<NavigateUrl> NavigationUrls
        {
            get { return _navigationUrls; }
        }

        /// <summary>
        /// TvStreamUrls.
        /// </summary>
        public IList<NavigateUrl> TvStreamUrls
        {
            get { return _tvStreamUrls; }
        }

        public IList<NavigateUrl> PriveUrls
        {
            get { return _priveUrls; }
        }

        /// <summary>
        /// Level2 color settings.
        /// </summary>
        public IList<Color> Level2Colors
        {
            get
            {
                // The default palette is the same one Preprocess4Save writes, so saving before
                // this getter is ever read stores the same six colours.
                return _level2Colors ??
                       (_level2Colors =
                        new List<Color>
                            {
                                Color.Red, Color.Gold, Color.CadetBlue, Color.DarkRed, Color.DarkOrange,
                                Color.Firebrick
                            });
            }
            set { _level2Colors = value; }
        }

        /// <summary>
        /// Gets or sets DefaultNavigationUrl.
        /// </summary>
        public NavigateUrl DefaultNavigationUrl
        {
            // When nothing is set, the first navigation URL is cached as the default without its
            // IsDefault flag being set. The result is null when the list is empty.
            get { return _defaultNavigationUrl ?? (_defaultNavigationUrl = _navigationUrls.FirstOrDefault()); }
            set
            {
                // The previous default loses its flag only when a different object is assigned, so
                // assigning the same object again keeps it marked.
                if (_defaultNavigationUrl != value)
                {
                    if (_defaultNavigationUrl != null)
                        _defaultNavigationUrl.IsDefault = false;
                }
                _defaultNavigationUrl = value;
                // The value must not be null, since its flag is set here. The state is updated at
                // once as well, not only on save.
                _defaultNavigationUrl.IsDefault = true;
                _settingsState.DefaultNavigationUrl = new SettingNavigateUrl(_defaultNavigationUrl);
            }
        }
        /// <summary>
        /// Gets LogErrorMessageDisplayColor.
        /// </summary>
        public Color LogErrorMessageDisplayColor
        {
            // ColorConverter turns the stored string into a Color; it accepts names such as
            // "Orange" as well as numeric forms.
            get { return _logErrorMessageDisplayColor.To<Color>(s => (Color)new ColorConverter().ConvertFromString(s)); }
        }

        /// <summary>
        /// Gets LogWarningMessageDisplayColor.
        /// </summary>
        public Color LogWarningMessageDisplayColor
        {
            get { return _logWarningMessageDisplayColor.To<Color>(s => (Color)new ColorConverter().ConvertFromString(s)); }
        }

        /// <summary>
        /// Gets LogAlertMessageDisplayColor.
        /// </summary>
        public Color LogAlertMessageDisplayColor
        {
            get { return _logWarningMessageDisplayColor.To<Color>(s => (Color)new ColorConverter().ConvertFromString(s)); }
        }

        public string Workspace
        {
            // The workspace is kept per machine, in Settings4Machine.xml, not in the user file.
            get { return _settingsState4Machine.Workspace; }
            set
            {
                // The machine field is passed by reference, together with its name, to the state's
                // OnChange.
                _settingsState.OnChange(_settingsState4Machine, "Workspace", ref _settingsState4Machine.Workspace, value);
            }
        }

        public string WorkspaceDefault
        {
            get { return _settingsState4Machine.WorkspaceDefault; }
            set
            {
                _settingsState.OnChange(_settingsState4Machine, "WorkspaceDefault", ref _settingsState4Machine.WorkspaceDefault, value);
            }
        }

        public TimeSpan WorkspaceAutoSaveInterval
        {
            get { return _workspaceAutoSaveInterval; }
            set { _workspaceAutoSaveInterval = value; }
        }

        

        public GuiStyles GuiStyle
        {
            get { return _guiStyle; }
            set { _guiStyle = value; }
        }

        public string GuiSkin
        {
            get { return _guiSkin; }
            set { _guiSkin = value; }
        }

        public Align TabAlign
        {
            get { return (Align)_tabAlign.To<Align>(); }
            set { _tabAlign = value; }
        }

        public Version Version2Skip
        {
            get { return _version2SkipVersion; }
            set
            {
                // Saved with Version.ToString and parsed back with the Version constructor on
                // Load.
                _version2SkipVersion = value;

            }
        }

        public DatafeedHistoryRequest LastSingleChartHistoryRequest
        {
            get
            {
                return _lastSingleChartHistoryRequest;
            }
            set
            {
               _lastSingleChartHistoryRequest = value;
            }
        }

        public DatafeedHistoryRequest LastChartGroupHistoryRequest
        {
            get
            {
                return _lastChartGroupHistoryRequest;
            }
            set
            {
                _lastChartGroupHistoryRequest = value;
            }
        }
        public List<DatafeedHistoryRequest> LastChartGroupHistoryRequests
        {
            get
            {
                return _lastChartGroupHistoryRequests;
            }
            set
            {
                _lastChartGroupHistoryRequests = value;
            }
        }

        /// <summary>
        /// only used for mass download
        /// </summary>
        public IList<TimeFrame> SelectedPeriodicies
        {
            get { return _selectedPeriodicies; }
            set { _selectedPeriodicies = value; }
        }

        public string LastSelectedTemplate(string category)
        {
            string value;
            // TryGetValue leaves value null for an unknown category, so null is returned. A null
            // category throws ArgumentNullException.
            _lastSelectedTemplates.TryGetValue(category, out value);
            return value;
        }

        public void SetLastSelectedTemplate(string category, string value)
        {
            // Replaces any earlier choice for the same category.
            _lastSelectedTemplates[category] = value;
        }

        public string LastSaveDir
        {
            get { return _lastSaveDir; }
            set { _lastSaveDir = value; }
        }

        public bool ShowReleaseNotes
        {
            get { return _showReleaseNotes; }
            set { _showReleaseNotes = value; }
        }

        public IEnumerable<int> Datafeeds2Restore
        {
            get { return _datafeeds2Restore; }
            set
            {
                // The list is cleared before the new ids are added. A sequence computed lazily
                // from this same list would therefore be empty by the time it is read, and a null
                // value throws.
                _datafeeds2Restore.Clear();
                _datafeeds2Restore.AddRange(value);
            }
        }

        public IEnumerable<int> Brokers2Restore
        {
            get { return _brokers2Restore; }
            set
            {
                _brokers2Restore.Clear();
                _brokers2Restore.AddRange(value);
            }
        }

        public IDictionary<string, object> Dictionary
        {
            // The live dictionary is returned. Changes through it reach GetSupportEmail and
            // LicenseEmail at once and are saved by the next Save.
            get { return _dictionary; }
        }

        #region Alert Settings

        public List<IAlertSetting> Alerts
        {
            // The live list is returned, but only entries that are AlertSettingBase are written on
            // save; other IAlertSetting implementations last only for the session.
            get { return _alerts; }
        }

        #endregion

        public BackupSettings BackupSettings
        {
            // Created empty on first access when Load found none.
            get { return _backupSettings ?? (_backupSettings = new BackupSettings()); }
            set { _backupSettings = value; }
        }

        public InstrumentsCache PermanentInstrumentsCache
        {
            get
            {
                // Created empty on first access; the instance is saved as it stands.
                return _permanentInstrumentsCache ?? (_permanentInstrumentsCache = new InstrumentsCache());
            }
            set { _permanentInstrumentsCache = value; }
        }

        private PluginPropertiesSettings _pluginProperties;

        public PluginPropertiesSettings PluginProperties
        {
            // Built once, on first access, with this settings object.
            get { return _pluginProperties ?? (_pluginProperties = new PluginPropertiesSettings(this)); }
        }

        public AlroniaClockSettings AlroniaClockSettings
        {
            get { return _agenaClockSettings; }
            set { _agenaClockSettings = value; }
        }

        public IWatchSettings DefaultWatchSettings
        {
            get { return _watchSettings; }
            set
            {
                _watchSettings = value;
                // Any value other than null must be a WatchSettings, or the cast throws. The value
                // is also written straight into the state.
                _settingsState.DefaultWatchSettings = (WatchSettings)_watchSettings;
            }
        }

        public List<string> FavoriteFundamentals
        {
            get { return _favoriteFundamentals; }
            set
            {
                // Saved as one string joined with ListSeparator, so an entry that itself contains
                // ";" comes back as several entries after Load.
                _favoriteFundamentals = value;

            }
        }

        public TimeSpan? LastUtcOffset
        {
            get { return _lastUtcOffset; }
            set
            {
                _lastUtcOffset = value;
            }
        }

        /// <summary>
        /// CreateSettingsState does not write it, so it lasts only for the session.
        /// </summary>
        public DateTime? LastInstrumentsMaintenanceTimestamp { get; set; }

        public DateTime? SnoozeInstrumentsImportUntilDate
        {
            get { return _snoozeInstrumentsImportUntilDate; }
            set
            {
                _snoozeInstrumentsImportUntilDate = value;
            }
        }

        #endregion

        #region Mail Properties

        public bool IsMailServerDefault
        {
            // Always reports that the mail server is not the default.
            get { return false; }
        }

        public string MailServer
        {
            // The mail properties read and write the serialized mail section directly, so changes
            // are saved without further copying.
            get { return _settingsState.MailSettings.Server; }
            set
            {
                _settingsState.MailSettings.Server = value;
            }
        }

        public int MailPort
        {
            get { return _settingsState.MailSettings.Port; }
            set
            {
                _settingsState.MailSettings.Port = value;
            }
        }

        public bool MailUserSSL
        {
            get { return _mailUserSSL; }
            set
            {
                // The bool field is kept next to the serialized mail section.
                _settingsState.MailSettings.UserSSL = value;
                _mailUserSSL = value;

            }
        }

        public string MailLogin
        {
            get { return _settingsState.MailSettings.Login; }
            set
            {
                _settingsState.MailSettings.Login = value;
            }
        }

        public string MailPassword
        {
            get { return _settingsState.MailSettings.Password; }
            set
            {
                _settingsState.MailSettings.Password = value;
            }
        }

        public string MailDefaultFromAddress
        {
            get { return _settingsState.MailSettings.DefaultFromAddress; }
            set
            {
                _settingsState.MailSettings.DefaultFromAddress = value;
            }
        }

        public string GetSupportEmail(SupportEmailType supportType)
        {
            string defaultSupport = "support@mail.example";
            switch (supportType)
            {
                case SupportEmailType.Training:
                    {
                        defaultSupport = "training@mail.example";
                        break;
                    }
                case SupportEmailType.Webinar:
                    {
                        defaultSupport = "webinar@mail.example";
                        break;
                    }
            }

            // A per-type override is looked up in the settings dictionary under "MailSupport_" plus
            // the type's name, for example "MailSupport_Training". If there is no override, the
            // built-in default for that type is used. Types without a case here fall back to the
            // general default.
            object support;
            // Any non-null value counts as an override and is turned into text with ToString.
            return _dictionary.TryGetValue("MailSupport_" + supportType, out support) && support != null
                       ? support.ToString()
                       : defaultSupport;
        }

        public string LicenseEmail
        {
            // An empty stored licence address counts as unset, and the default address is used
            // instead.
            get
            {
                object address;
                // A value that is not a string also counts as unset, because "as string" yields
                // null, and the default address is used.
                return _dictionary.TryGetValue("MailDefaultLicenseAddress", out address) && !string.IsNullOrEmpty(address as string)
                           ? (string)address
                           : "license@mail.example";
            }
        }
        #endregion

        public bool BuildWithDebugInfo
        {
            get { return _settingsState.BuildWithDebugInfo; }
            set { }
        }

        public bool ForceEnableApiLog
        {
            get { return _settingsState.ForceEnableApiLog; }
            set
            {
                // Written straight into the state, so the next save stores it.
                _settingsState.ForceEnableApiLog = value;               
            }
        }


        #region Alert-Stuff

        public string ProgramDataSettingsDir
        {
            // These ProgramData folders come from PathTools on every call and are not changed by
            // Init.
            get { return PathTools.System.ProgramDataDirectory; }
        }

        public string ProgramDataSoundsDir
        {
            get { return PathTools.System.ProgramDataSounds; }
        }

        public string ProgramDataValmeTorDir
        {
            get { return PathTools.System.ProgramDataValmeTor;}
        }

        public string ProgramDataUserCodeDir
        {
            get { return PathTools.System.ProgramDataUserCode; }
        }

        public string ProgramDataTemplatesDir
        {
            get { return PathTools.System.ProgramDataTemplates; }
        }

        public string ProgramDataWorkspacesDir
        {
            get { return PathTools.System.ProgramDataWorkspaces; }
        }

        public string ProgramDataSkinsDir
        {
            get { return PathTools.System.ProgramDataSkins; }
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSystemProperty(string key)
        {
            // The file is loaded again on every call. The empty string is returned when the file
            // is missing or no Setting element has a matching Id.
            if (File.Exists(PathTools.System.SystemSettingsFile))
            {
                XmlDocument settings = new XmlDocument();
                settings.Load(PathTools.System.SystemSettingsFile);

                // Only Setting elements that are direct children of a SystemSettings root are
                // searched, and the first match wins.
                XmlNodeList nodes = settings.SelectNodes("SystemSettings/Setting");
                if (nodes != null)
                    foreach (XmlNode node in nodes)
                    {
                        XmlAttribute idAttrib = node.Attributes["Id"];
                        if (idAttrib != null && idAttrib.Value == key)
                            return node.InnerText;
                    }
            }
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSystemProperty(string key, string value)
        {
            XmlDocument settings = new XmlDocument();
            // Without an existing file, a new document is built and saved below.
            if (File.Exists(PathTools.System.SystemSettingsFile))
            {
                settings.Load(PathTools.System.SystemSettingsFile);
                XmlNode node = null;
                XmlNodeList nodes = settings.SelectNodes("SystemSettings/Setting");
                if (nodes != null)
                    foreach (XmlNode candidate in nodes)
                    {
                        XmlAttribute idAttrib = candidate.Attributes["Id"];
                        if (idAttrib != null && idAttrib.Value == key)
                        {
                            node = candidate;
                            break;
                        }
                    }
                // An existing key has its text replaced in place and the file is saved, with no
                // new element added.
                if (node != null)
                {
                    node.InnerText = value;
                    settings.Save(PathTools.System.SystemSettingsFile);
                    return;
                }
            }
            // A missing root element is created so that the first key can be stored in a fresh
            // file.
            XmlNode root = settings.SelectSingleNode("SystemSettings");
            if (root == null)
            {
                XmlElement element = settings.CreateElement("SystemSettings");
                settings.AppendChild(element);
                root = element;
            }
            {
                XmlElement attrib = settings.CreateElement("Setting");
                XmlAttribute id = settings.CreateAttribute("Id");
                id.Value = key;
                attrib.Attributes.Append(id);
                attrib.InnerText = value;
                // For example, a new key "A" with value "1" adds <Setting Id="A">1</Setting> under
                // the root before the file is saved.
                root.AppendChild(attrib);

                settings.Save(PathTools.System.SystemSettingsFile);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetPermanentInstrumentsCache()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDatabaseId()
        {
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDbConnection CreateDatabaseConnection()
        {
            // A new, unopened connection is built on every call; the caller opens and disposes it.
            return new SqlCeConnection(_databaseConnectionString);
        }

        public IAccessTokensStore AccessTokensStore
        {
            get { return _accessTokensStore; }
        }

        #region Save Settings

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveDictionary()
        {
        }

        private CultureInfo Preprocess4Save(CultureInfo culture)
        {
            // A null culture becomes the invariant culture, whose Name is the empty string, so an
            // unset culture is saved as empty and comes back unset after Load.
            if (culture == null)
            {
                culture = CultureInfo.InvariantCulture;
            }

            return culture;
        }

        private IList<Color> Preprocess4Save(IList<Color> colors)
        {
            // Same default palette as the Level2Colors getter. The field itself is left unchanged.
            if (colors == null)
            {
                colors = new List<Color>()
                    {
                        Color.Red, Color.Gold, Color.CadetBlue, Color.DarkRed, Color.DarkOrange, Color.Firebrick
                    };
            }
            return colors;
        }

        /// <summary>
        /// Writes the user settings and the machine settings.
        /// </summary>
        public void Save (bool silent = true)
        {
            // The user file is written first, then the machine file.
            SaveSettings(true);
            SaveSettings4Machine();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettings(bool bForce)
        {
            // CreateDirectory does nothing when the folder already exists. File.Create overwrites
            // any existing settings file.
            Directory.CreateDirectory(_userPath);

            using (var stream = File.Create(Path.Combine(_userPath, SettingsFile)))
                CreateSerializer().Serialize(stream, CreateSettingsState());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveSettings4Machine()
        {
            // The machine file goes under the current data directory, which
            // CreateSettingsState4Machine also records as the last data directory.
            Directory.CreateDirectory(_dataPath);

            using (var stream = File.Create(Path.Combine(_dataPath, SettingsFile4Machine)))
                CreateSerializer4UserDirectory().Serialize(stream, CreateSettingsState4Machine());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SettingsState CreateSettingsState()
        {
            // The same state object is updated and returned, not a copy, so values that setters
            // wrote straight into it, such as the mail section and ForceEnableApiLog, are kept.
            var state = _settingsState;

            state.NavigationUrls = _navigationUrls.Select(url => new SettingNavigateUrl(url)).ToList();
            state.TVStreamUrls = _tvStreamUrls.Select(url => new SettingNavigateUrl(url)).ToList();
            state.PriveUrls = _priveUrls.Select(url => new SettingNavigateUrl(url)).ToList();
            // The default URL is rebuilt from the field here, which also covers a default that was
            // only cached by the getter.
            state.DefaultNavigationUrl = _defaultNavigationUrl == null ? null : new SettingNavigateUrl(_defaultNavigationUrl);
            state.LogErrorMessageDisplayColor = _logErrorMessageDisplayColor;
            state.LogWarningMessageDisplayColor = _logWarningMessageDisplayColor;
            // For example, five minutes is written as "00:05:00", and zero as "00:00:00", which
            // Load parses back to zero.
            state.WorkspaceAutoSaveInterval = _workspaceAutoSaveInterval.ToString("c", CultureInfo.InvariantCulture);
            state.GuiStyle = _guiStyle;
            state.GuiSkin = _guiSkin;
            state.TabAlign = _tabAlign?.ToString();
            state.Language = _currentLanguage;
            // new CultureInfo throws for a name it does not know. An empty culture is saved as the
            // invariant culture's empty Name.
            state.Culture = Preprocess4Save(String.IsNullOrEmpty(_currentCulture) ? null : new CultureInfo(_currentCulture)).Name;
            state.LastSingleHistoryRequest = _lastSingleChartHistoryRequest == null ? null : new HistoryRequest(_lastSingleChartHistoryRequest);
            state.LastGroupHistoryRequest = _lastChartGroupHistoryRequest == null ? null : new HistoryRequest(_lastChartGroupHistoryRequest);
            state.LastGroupHistoryRequests = _lastChartGroupHistoryRequests?.Select(r => new HistoryRequest(r)).ToList();
            state.SelectedPeriodicies = _selectedPeriodicies?.ToList();
            // ToHtml writes known colours by name, for example Color.Red as "Red", and other
            // colours as "#RRGGBB".
            state.Level2Colors = Preprocess4Save(_level2Colors).Select(ColorTranslator.ToHtml).ToList();
            // Here "as" is used, so a watch setting of another type is saved as null instead of
            // throwing.
            state.DefaultWatchSettings = _watchSettings as WatchSettings;
            state.Alerts = _alerts.OfType<AlertSettingBase>().ToList();
            state.LastSelectedTemplates = _lastSelectedTemplates.Select(x => new KeyValue<string, string> { Key = x.Key, Value = x.Value }).ToList();
            state.LastSaveDir = _lastSaveDir;
            state.ShowReleaseNotes = _showReleaseNotes;
            // For example, ids [3, 7] become "3;7", and an empty list becomes "", which ParseIds
            // reads back as empty.
            state.Datafeeds2Restore = String.Join(ListSeparator, _datafeeds2Restore);
            state.Brokers2Restore = String.Join(ListSeparator, _brokers2Restore);
            state.Dictionary = _dictionary.Select(x => new SettingsState.DictionaryItem { Key = x.Key, Value = x.Value }).ToList();
            state.Version2Skip = _version2SkipVersion?.ToString();
            state.BackupSettings = _backupSettings;
            state.AlroniaClockSettings = _agenaClockSettings;
            state.PermanentInstrumentsCache = _permanentInstrumentsCache;
            state.SnoozeInstrumentsImportUntilDate = _snoozeInstrumentsImportUntilDate;
            state.LastUtcOffset = _lastUtcOffset?.ToString("c", CultureInfo.InvariantCulture);
            // A null list stays null, which Load reads back as null.
            state.FavoriteFundamentals = _favoriteFundamentals == null ? null : String.Join(ListSeparator, _favoriteFundamentals);

            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private SettingsState4Machine CreateSettingsState4Machine()
        {
            // The current data directory is recorded, so Settings4Machine.xml names the folder it
            // was written to.
            _settingsState4Machine.LastDataDirectory = _dataPath;

            return _settingsState4Machine;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlSerializer CreateSerializer()
        {
            // Used for Settings.xml in both Load and SaveSettings.
            return new XmlSerializer(typeof(SettingsState));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlSerializer CreateSerializer4UserDirectory()
        {
            // Serializes SettingsState4Machine; Load and SaveSettings4Machine use it for
            // Settings4Machine.xml.
            return new XmlSerializer(typeof(SettingsState4Machine));
        }

        private const string SettingsFile = "Settings.xml";
        private const string SettingsFile4Machine = "Settings4Machine.xml";
        /// <summary>
        /// Separator for the restore id lists and the favourite fundamentals, used both when
        /// joining on save and when splitting on Load.
        /// </summary>
        private const string ListSeparator = ";";
        #endregion
    }
}
