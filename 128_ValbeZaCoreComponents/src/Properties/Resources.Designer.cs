namespace ValbeZa.CoreComponents.Properties {
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal Resources() {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return null;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}
		
		internal static string CtlBackup_AutoBackup_Warning{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string CtlBackup_BtnApply_Apply{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string CtlBackup_BtnApply_Cancel{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string CtlBackup_BtnBackupClick_AccessPathDenied{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string CtlBackup_BtnBackupClick_DirectoryNotFound{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string CtlSupportData_PleaseDoNotCloseThis{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string CtlTimeZones_DefaultTimeZone_Str{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string File_ResetValbeZaSettings{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string File_RunValbeZaSetup{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_Clock{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_FlagOfGermany_100x60{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_FlagOfUsa_100x60{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_MarkAsReaded{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Add{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Back
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Favorite
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Forward{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Mute{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Open_Settings{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Refresh{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Set_Default_Page{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Stop{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_UnMute{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_AddEditTimeZone_Caption{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_AlroniaClock_Name{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_ValbeZaResetter_CannotAccessTemp{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_ValbeZaResetter_ResetWarning{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_BackupRestoreManager_BackupDetected{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_BackupService_BackupCreateFailed{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_BackupService_BackupDeleted{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_CtlBackup_BackupConfirmation {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlBackup_BackupWithinDataDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlBackup_BackupWithinUserDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlBackup_Caption {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlBackup_SpecifiedPathTooLong {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlRestore_Caption {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlRestore_DoYouWantToRestore {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlRestore_DoYouWantToUpdate {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlRestore_NoBackupDirectoryFound {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSentimentsViewer_ChartMarketLabel_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_Canceling {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_ChooseScreenshotOrAttachment {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_CompressingSentData {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_ConnectionToSupportServerNotEstablished {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederException {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederLogLevel {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederMessage {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederSorce {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederTimestamp {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_FileSizeLimitation {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_FillRequiredFields {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_OnErrorInSendTicket {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_OnSuccessSendTicket {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_ReplyToYourTicketWillBeSentTo {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_SelectCategory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_SelectLanguageOfSupport {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlSupportData_SupportLanguageWarning {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_CtlTimeZones_Caption {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_CtlEconobSettings_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_CtlSentimentsViewer_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_AboveThresholdsAndBelowThresholdsShouldNotOverlapped_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_AboveThresholdsShouldStrictlyFalling_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_AboveThresholdsShouldStrictlyGrowing_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_ChartMarkerType_MarkerAtAllCharts {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_ChartMarkerType_MarkerAtEntrySignalTimeFrame {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_ChartMarkerType_None {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_DurationShouldGreaterThanZero_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_EconobSettings_TimeFrameCannotBeEmpty_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Econob_SentimentsColumn_SelectSignal_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Error_Restore_File_From_Backup {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_GoBack{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_GoForward{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_Help_AboutWindowTitle {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_Compressing {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_DisconnectAllYourConnections {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_DoYouWantToInterupt {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_Loading {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_SaveCompressedUserDirectory_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_Sending_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_ZipFileIsTooBigMsg_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_ZipFiles {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_DataDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_DevelopmentInformation {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_ReleaseNotes {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_SendUserDirectory2Support {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Help_UserDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_HelpLicenseActivation{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_HelpManager_CreateSaleOrSupportTicket {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_HelpManager_VisitForumTitle {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_HelpManager_YouHaveSupportFreeLicense {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_ImportingPackage_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_LanguageManager_CultureInfoNullError {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_LanguageManager_NotSuportedCultureInfo {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_LanguageManager_SupportedCustomerLanguages_Deutsch {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_LanguageManager_SupportedCustomerLanguages_English {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Languages_RestartValbeZaOnLanguageChange {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_LogViewer_Log_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_LogViewer_Messages_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Muted{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_NavMenuItemsHelper_AlroniaSpaceBtnText {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_OpenSettings{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_Reload{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_SocialBoard
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
		
		internal static string Str_SoundsManager_MissingSoundsDir_Exception_Message_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_StopLoad{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_SystemNotificationsHandler_GetString4TradeChangeAction_Closed {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_SystemNotificationsHandler_GetString4TradeChangeAction_Created {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_SystemNotificationsHandler_GetString4TradeChangeAction_Modified {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_SystemNotificationsHandler_OrderFilled_Text {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_SystemNotificationsHandler_SendConnectionsStatus_NoActiveConnections {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_SystemNotificationsHandler_TradeChanged_Text {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Unmuted{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
		
		internal static string Str_UpdateClientVersionForGetSupport {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_VersionChecker_UserFilesDataInHigherVersion_Message_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Versioning_CtlLoadVersion_DownloadedFileIsBroken {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_MessageBox {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Versioning_NewMinorVersionAvailable_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_Versioning_NewVersion_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		
		internal static string Str_WebTab{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return null;}
		}
	}
}
