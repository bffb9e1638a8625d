/*
 * Holds application settings as plain data shaped for XmlSerializer, with scalar strings and flags
 * written as XML attributes and lists and nested objects as child elements. SettingsState carries
 * the main settings through auto-properties. SettingsState4Machine holds a few workspace and
 * directory paths in public fields. Neither class does anything beyond storing values, apart from
 * one helper that assigns a field through a reference.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml.Alerts;
namespace ValbeZa.Settings
{
    [Serializable]
    public sealed class SettingsState
    {
        [XmlElement] public List<SettingNavigateUrl> TVStreamUrls { get; set; }

        [XmlElement] public List<SettingNavigateUrl> NavigationUrls { get; set; }

        [XmlElement] public List<SettingNavigateUrl> PriveUrls { get; set; }

        [XmlElement] public SettingNavigateUrl DefaultNavigationUrl { get; set; }

        [XmlAttribute] public string LogErrorMessageDisplayColor { get; set; }

        [XmlAttribute] public string LogWarningMessageDisplayColor { get; set; }

        [XmlAttribute] public string LogAlertMessageDisplayColor { get; set; }

        [XmlAttribute] public string WorkspaceDefault { get; set; }

        [XmlAttribute] public string Workspace { get; set; }

        [XmlAttribute] public string WorkspaceAutoSaveInterval { get; set; }

        private GuiStyles guiStyle;
        [XmlAttribute] public GuiStyles GuiStyle { get { return this.guiStyle; } set { this.guiStyle = value; } }

        [XmlAttribute] public string GuiSkin { get; set; }

        [XmlAttribute] public string TabAlign { get; set; }

        [XmlAttribute] public string Language { get; set; }

        [XmlAttribute] public string Culture { get; set; }

        [XmlElement] public HistoryRequest LastSingleHistoryRequest { get; set; }

        [XmlElement] public HistoryRequest LastGroupHistoryRequest { get; set; }

        [XmlElement] public List<HistoryRequest> LastGroupHistoryRequests { get; set; }

        [XmlElement] public List<TimeFrame> SelectedPeriodicies { get; set; }

        [XmlElement] public List<string> Level2Colors { get; set; }

        [XmlElement] public WatchSettings DefaultWatchSettings { get; set; }

        [XmlElement] public List<AlertSettingBase> Alerts { get; set; }

        [XmlElement] public List<KeyValue<string, string>> LastSelectedTemplates { get; set; }

        [XmlAttribute] public string LastSaveDir { get; set; }

        /// <summary>
        /// A bool attribute that is absent when the XML is read leaves the property at its default
        /// of false.
        /// </summary>
        [XmlAttribute] public bool ShowReleaseNotes { get; set; }

        [XmlElement] public string Datafeeds2Restore { get; set; }

        [XmlAttribute] public string Brokers2Restore { get; set; }

        //since not all Version of con.config serialization
        //cant serialize IDictionary i have to convert it in a list
        [XmlArray]
        public List<DictionaryItem> Dictionary { get; set; }

        /// <summary>
        /// Each entry becomes one XML item, with Key as an attribute and Value as a child element.
        /// </summary>
        public sealed class DictionaryItem
        {
            [XmlAttribute] public string Key { get; set; }

            /// <summary>
            /// Because Value is typed as object, the serializer writes its runtime type with it. It
            /// must also know that type, so a value of a class it was not told about makes
            /// serialization fail.
            /// </summary>
            [XmlElement] public object Value { get; set; }
        }

        [XmlElement] public MailSettings MailSettings { get; set; }

        [XmlAttribute] public bool BuildWithDebugInfo { get; set; }

        [XmlAttribute] public bool ForceEnableApiLog { get; set; }

        [XmlAttribute] public string Version2Skip { get; set; }

        [XmlElement] public BackupSettings BackupSettings { get; set; }

        [XmlElement] public AlroniaClockSettings AlroniaClockSettings { get; set; }

        [XmlElement] public InstrumentsCache PermanentInstrumentsCache { get; set; }

        [XmlElement] public DateTime? SnoozeInstrumentsImportUntilDate { get; set; }

        [XmlElement] public string LastUtcOffset { get; set; }

        [XmlElement] public string FavoriteFundamentals { get; set; }

        /// <summary>
        /// Stores a changed value of a setting into its field.
        /// </summary>
        public void OnChange<T>(object owner, string name, ref T field, T value)
        {
            // The owner and name arguments are not used. The method only writes value through the
            // ref parameter, so the caller's own field holds the new value once the call returns.
            field = value;
        }

    }

    [Serializable]
    public class SettingsState4Machine
    {
        /// <summary>
        /// Public fields are serialized just like properties, and a null string attribute is left
        /// out of the output rather than written empty.
        /// </summary>
        [XmlAttribute] public string Workspace;

        [XmlAttribute] public string WorkspaceDefault;

        [XmlAttribute] public string LastDataDirectory;

        [XmlAttribute] public string LastSettingsDirToRemoveOnStartUp;
    }

}
