namespace ValmeTor.PreferenceManager.Properties {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder-Klasse
    // automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei
    // und führen Sie ResGen mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt erneut.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValmeTor.PreferenceManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AnalyzerSessionName {
            get {
                return ResourceManager.GetString("AnalyzerSessionName", resourceCulture);
            }
        }
        
        internal static string Backup_BackupFailed {
            get {
                return ResourceManager.GetString("Backup_BackupFailed", resourceCulture);
            }
        }
        
        internal static string Backup_CreateBackupDirFailed {
            get {
                return ResourceManager.GetString("Backup_CreateBackupDirFailed", resourceCulture);
            }
        }
        
        internal static string Backup_WindowName {
            get {
                return ResourceManager.GetString("Backup_WindowName", resourceCulture);
            }
        }
        
        internal static string CopyFileFailedError {
            get {
                return ResourceManager.GetString("CopyFileFailedError", resourceCulture);
            }
        }
        
        internal static string CreateDirFailedError {
            get {
                return ResourceManager.GetString("CreateDirFailedError", resourceCulture);
            }
        }
        
        internal static string CtlBackup_PreparingBackup {
            get {
                return ResourceManager.GetString("CtlBackup_PreparingBackup", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap Img_Warning {
            get {
                object obj = ResourceManager.GetObject("Img_Warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string InitSettingsDirFailedError {
            get {
                return ResourceManager.GetString("InitSettingsDirFailedError", resourceCulture);
            }
        }
        
        internal static string MoveSettingsDirectoryConfirmation {
            get {
                return ResourceManager.GetString("MoveSettingsDirectoryConfirmation", resourceCulture);
            }
        }
        
        internal static string PreferenceEscort {
            get {
                return ResourceManager.GetString("PreferenceEscort", resourceCulture);
            }
        }
        
        internal static string PreferenceEscort_BtnSendTestEmailClick_SendingEmailPleaseWait {
            get {
                return ResourceManager.GetString("PreferenceEscort_BtnSendTestEmailClick_SendingEmailPleaseWait", resourceCulture);
            }
        }
        
        internal static string PreferenceEscort_TestEmail_InvalidAddress {
            get {
                return ResourceManager.GetString("PreferenceEscort_TestEmail_InvalidAddress", resourceCulture);
            }
        }
        
        internal static string SetupEscort {
            get {
                return ResourceManager.GetString("SetupEscort", resourceCulture);
            }
        }
        
        internal static string Srt_PreferenceManager_SaveErrorChartFormId {
            get {
                return ResourceManager.GetString("Srt_PreferenceManager_SaveErrorChartFormId", resourceCulture);
            }
        }
        
        internal static string Str_ValbeZaPassword_EmailBody_Format {
            get {
                return ResourceManager.GetString("Str_ValbeZaPassword_EmailBody_Format", resourceCulture);
            }
        }
        
        internal static string Str_ValbeZaPassword_EmailTitle {
            get {
                return ResourceManager.GetString("Str_ValbeZaPassword_EmailTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlBackup_Done {
            get {
                return ResourceManager.GetString("Str_CtlBackup_Done", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBar {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBar", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarDrawings {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarDrawings", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarEntryEscort {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarEntryEscort", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarGeneral {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarGeneral", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarIndicators {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarIndicators", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarInstrumentList {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarInstrumentList", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarOrderTemplates {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarOrderTemplates", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarPriceStyle {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarPriceStyle", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ActionBarTimeFrames {
            get {
                return ResourceManager.GetString("Str_Navigation_ActionBarTimeFrames", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_Alerts {
            get {
                return ResourceManager.GetString("Str_Navigation_Alerts", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_AlertsEmailSettings {
            get {
                return ResourceManager.GetString("Str_Navigation_AlertsEmailSettings", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_AlertsGeneral {
            get {
                return ResourceManager.GetString("Str_Navigation_AlertsGeneral", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_AlertsNotifier {
            get {
                return ResourceManager.GetString("Str_Navigation_AlertsNotifier", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_AlertsSounds {
            get {
                return ResourceManager.GetString("Str_Navigation_AlertsSounds", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATpp {
            get {
                return ResourceManager.GetString("Str_Navigation_ATpp", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATppEntries {
            get {
                return ResourceManager.GetString("Str_Navigation_ATppEntries", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATppGeneral {
            get {
                return ResourceManager.GetString("Str_Navigation_ATppGeneral", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATppOrderRounding {
            get {
                return ResourceManager.GetString("Str_Navigation_ATppOrderRounding", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATppRiskManagement {
            get {
                return ResourceManager.GetString("Str_Navigation_ATppRiskManagement", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATppStops {
            get {
                return ResourceManager.GetString("Str_Navigation_ATppStops", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ATppTargets {
            get {
                return ResourceManager.GetString("Str_Navigation_ATppTargets", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_Chart {
            get {
                return ResourceManager.GetString("Str_Navigation_Chart", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_Directories {
            get {
                return ResourceManager.GetString("Str_Navigation_Directories", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_Environment {
            get {
                return ResourceManager.GetString("Str_Navigation_Environment", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_EnvironmentGeneral {
            get {
                return ResourceManager.GetString("Str_Navigation_EnvironmentGeneral", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_EnvironmentLogin {
            get {
                return ResourceManager.GetString("Str_Navigation_EnvironmentLogin", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_FinancialCalendar {
            get {
                return ResourceManager.GetString("Str_Navigation_FinancialCalendar", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_History {
            get {
                return ResourceManager.GetString("Str_Navigation_History", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_HistoryLimitations {
            get {
                return ResourceManager.GetString("Str_Navigation_HistoryLimitations", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_HotKeys {
            get {
                return ResourceManager.GetString("Str_Navigation_HotKeys", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_SetupEscort {
            get {
                return ResourceManager.GetString("Str_Navigation_SetupEscort", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_ZendaRia {
            get {
                return ResourceManager.GetString("Str_Navigation_ZendaRia", resourceCulture);
            }
        }
        
        internal static string Str_Navigation_Trading {
            get {
                return ResourceManager.GetString("Str_Navigation_Trading", resourceCulture);
            }
        }
        
        internal static string Str_OldPasswordNotFitWithExisting {
            get {
                return ResourceManager.GetString("Str_OldPasswordNotFitWithExisting", resourceCulture);
            }
        }
        
        internal static string Str_Options_BlackScholes_SubCategoryName {
            get {
                return ResourceManager.GetString("Str_Options_BlackScholes_SubCategoryName", resourceCulture);
            }
        }
        
        internal static string Str_Options_CategoryName {
            get {
                return ResourceManager.GetString("Str_Options_CategoryName", resourceCulture);
            }
        }
        
        internal static string Str_PasswordAndConfirmationPasswordNotEquals {
            get {
                return ResourceManager.GetString("Str_PasswordAndConfirmationPasswordNotEquals", resourceCulture);
            }
        }
        
        internal static string Str_PasswordIsBlank {
            get {
                return ResourceManager.GetString("Str_PasswordIsBlank", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_ValbeZaDoesNotHaveFullAccessToSelectedDirectory_Format {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_ValbeZaDoesNotHaveFullAccessToSelectedDirectory_Format", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_AnalyzerNameWarning {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_AnalyzerNameWarning", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_Cancel {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_Cancel", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_DailyLossLimitWarning {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_DailyLossLimitWarning", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_DisplayCurrencyChanged_NeedToDisconnect {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_DisplayCurrencyChanged_NeedToDisconnect", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_RemoveSignal {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_RemoveSignal", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_SelectDataDirectory {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_SelectDataDirectory", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_SelectUserDirectory {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_SelectUserDirectory", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_Sending {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_Sending", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_SynchronizeCustomActionBars_Question {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_SynchronizeCustomActionBars_Question", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_Test {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_Test", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_ZendaRiaIncorrectEmailOrPassword {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_ZendaRiaIncorrectEmailOrPassword", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceEscort_WatchTitle {
            get {
                return ResourceManager.GetString("Str_PreferenceEscort_WatchTitle", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceManager_OnGuiManagerGuiLoaded_RiskManagementTurnedOff {
            get {
                return ResourceManager.GetString("Str_PreferenceManager_OnGuiManagerGuiLoaded_RiskManagementTurnedOff", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceManager_SaveErrorParameter {
            get {
                return ResourceManager.GetString("Str_PreferenceManager_SaveErrorParameter", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceManager_SaveErrorSession {
            get {
                return ResourceManager.GetString("Str_PreferenceManager_SaveErrorSession", resourceCulture);
            }
        }
        
        internal static string Str_PreferenceManager_SaveErrorStrategy {
            get {
                return ResourceManager.GetString("Str_PreferenceManager_SaveErrorStrategy", resourceCulture);
            }
        }
        
        internal static string Str_SetupEscort_DoYouWant2RemoveSetup_Format_Message {
            get {
                return ResourceManager.GetString("Str_SetupEscort_DoYouWant2RemoveSetup_Format_Message", resourceCulture);
            }
        }
        
        internal static string Str_SetupEscort_EscortNameAllreadyUsed {
            get {
                return ResourceManager.GetString("Str_SetupEscort_EscortNameAllreadyUsed", resourceCulture);
            }
        }
        
        internal static string Str_SetupEscort_HardStopAndSoftStopAreIdentical_Format {
            get {
                return ResourceManager.GetString("Str_SetupEscort_HardStopAndSoftStopAreIdentical_Format", resourceCulture);
            }
        }
        
        internal static string Str_SetupEscort_ManualSetupNameWarning {
            get {
                return ResourceManager.GetString("Str_SetupEscort_ManualSetupNameWarning", resourceCulture);
            }
        }
        
        internal static string Str_SmtpPasswordAndConfirmationPasswordNotEquals {
            get {
                return ResourceManager.GetString("Str_SmtpPasswordAndConfirmationPasswordNotEquals", resourceCulture);
            }
        }
        
        internal static string Str_TV_Streams {
            get {
                return ResourceManager.GetString("Str_TV_Streams", resourceCulture);
            }
        }
        
        internal static string TransferSettingsFailedError {
            get {
                return ResourceManager.GetString("TransferSettingsFailedError", resourceCulture);
            }
        }
    }
}
