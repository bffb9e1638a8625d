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
				if (object.ReferenceEquals(resourceMan, null)) {
					resourceMan = new global::System.Resources.ResourceManager("ValbeZa.CoreComponents.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return resourceCulture; }
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { resourceCulture = value; }
		}
		
		internal static string CtlBackup_AutoBackup_Warning{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlBackup_AutoBackup_Warning", resourceCulture);}
		}
		
		internal static string CtlBackup_BtnApply_Apply{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlBackup_BtnApply_Apply", resourceCulture);}
		}
		
		internal static string CtlBackup_BtnApply_Cancel{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlBackup_BtnApply_Cancel", resourceCulture);}
		}
		
		internal static string CtlBackup_BtnBackupClick_AccessPathDenied{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlBackup_BtnBackupClick_AccessPathDenied", resourceCulture);}
		}
		
		internal static string CtlBackup_BtnBackupClick_DirectoryNotFound{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlBackup_BtnBackupClick_DirectoryNotFound", resourceCulture);}
		}
		
		internal static string CtlSupportData_PleaseDoNotCloseThis{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlSupportData_PleaseDoNotCloseThis", resourceCulture);}
		}
		
		internal static string CtlTimeZones_DefaultTimeZone_Str{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("CtlTimeZones_DefaultTimeZone_Str", resourceCulture);}
		}
		
		internal static string File_ResetValbeZaSettings{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("File_ResetValbeZaSettings", resourceCulture);}
		}
		
		internal static string File_RunValbeZaSetup{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("File_RunValbeZaSetup", resourceCulture);}
		}
		
		internal static string Str_TradeChangeAction_New{
			get{return ResourceManager.GetString("Str_TradeChangeAction_New", resourceCulture);}
		}
		
		internal static string Str_TradeChangeAction_Changed{
			get{return ResourceManager.GetString("Str_TradeChangeAction_Changed", resourceCulture);}
		}
		
		internal static string Str_TradeChangeAction_Closed{
			get{return ResourceManager.GetString("Str_TradeChangeAction_Closed", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_Clock{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_Clock", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_FlagOfGermany_100x60{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_FlagOfGermany_100x60", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_FlagOfUsa_100x60{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_FlagOfUsa_100x60", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_MarkAsReaded{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_MarkAsReaded", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Add{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Add", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Back
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Back", resourceCulture);
			}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Favorite
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Favorite", resourceCulture);
			}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Forward{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Forward", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Mute{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Mute", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Open_Settings{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Open_Settings", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Refresh{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Refresh", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Set_Default_Page{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Set_Default_Page", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_Stop{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_Stop", resourceCulture);}
		}
		
		internal static System.Drawing.Bitmap Img_WebTab_UnMute{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return (System.Drawing.Bitmap)ResourceManager.GetObject("Img_WebTab_UnMute", resourceCulture);}
		}
		
		internal static string Str_AddEditTimeZone_Caption{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_AddEditTimeZone_Caption", resourceCulture);}
		}
		
		internal static string Str_AlroniaClock_Name{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_AlroniaClock_Name", resourceCulture);}
		}
		
		internal static string Str_ValbeZaResetter_CannotAccessTemp{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_ValbeZaResetter_CannotAccessTemp", resourceCulture);}
		}
		
		internal static string Str_ValbeZaResetter_ResetWarning{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_ValbeZaResetter_ResetWarning", resourceCulture);}
		}
		
		internal static string Str_BackupRestoreManager_BackupDetected{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_BackupRestoreManager_BackupDetected", resourceCulture);}
		}
		
		internal static string Str_BackupService_BackupCreateFailed{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_BackupService_BackupCreateFailed", resourceCulture);}
		}
		
		internal static string Str_BackupService_BackupDeleted{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_BackupService_BackupDeleted", resourceCulture);}
		}
		
		internal static string Str_CtlBackup_BackupConfirmation {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlBackup_BackupConfirmation", resourceCulture); }
		}
		
		internal static string Str_CtlBackup_BackupWithinDataDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlBackup_BackupWithinDataDirectory", resourceCulture); }
		}
		
		internal static string Str_CtlBackup_BackupWithinUserDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlBackup_BackupWithinUserDirectory", resourceCulture); }
		}
		
		internal static string Str_CtlBackup_Caption {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlBackup_Caption", resourceCulture); }
		}
		
		internal static string Str_CtlBackup_SpecifiedPathTooLong {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlBackup_SpecifiedPathTooLong", resourceCulture); }
		}
		
		internal static string Str_CtlRestore_Caption {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlRestore_Caption", resourceCulture); }
		}
		
		internal static string Str_CtlRestore_DoYouWantToRestore {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlRestore_DoYouWantToRestore", resourceCulture); }
		}
		
		internal static string Str_CtlRestore_DoYouWantToUpdate {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlRestore_DoYouWantToUpdate", resourceCulture); }
		}
		
		internal static string Str_CtlRestore_NoBackupDirectoryFound {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlRestore_NoBackupDirectoryFound", resourceCulture); }
		}
		
		internal static string Str_CtlSentimentsViewer_ChartMarketLabel_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSentimentsViewer_ChartMarketLabel_Format", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_Canceling {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_Canceling", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_ChooseScreenshotOrAttachment {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_ChooseScreenshotOrAttachment", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_CompressingSentData {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_CompressingSentData", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_ConnectionToSupportServerNotEstablished {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_ConnectionToSupportServerNotEstablished", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederException {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_CustomerLogTableHederException", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederLogLevel {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_CustomerLogTableHederLogLevel", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederMessage {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_CustomerLogTableHederMessage", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederSorce {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_CustomerLogTableHederSorce", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_CustomerLogTableHederTimestamp {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_CustomerLogTableHederTimestamp", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_FileSizeLimitation {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_FileSizeLimitation", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_FillRequiredFields {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_FillRequiredFields", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_OnErrorInSendTicket {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_OnErrorInSendTicket", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_OnSuccessSendTicket {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_OnSuccessSendTicket", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_ReplyToYourTicketWillBeSentTo {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_ReplyToYourTicketWillBeSentTo", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_SelectCategory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_SelectCategory", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_SelectLanguageOfSupport {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_SelectLanguageOfSupport", resourceCulture); }
		}
		
		internal static string Str_CtlSupportData_SupportLanguageWarning {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlSupportData_SupportLanguageWarning", resourceCulture); }
		}
		
		internal static string Str_CtlTimeZones_Caption {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_CtlTimeZones_Caption", resourceCulture); }
		}
		
		internal static string Str_Econob_CtlEconobSettings_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_CtlEconobSettings_Title", resourceCulture); }
		}
		
		internal static string Str_Econob_CtlSentimentsViewer_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_CtlSentimentsViewer_Title", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_AboveThresholdsAndBelowThresholdsShouldNotOverlapped_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_AboveThresholdsAndBelowThresholdsShouldNotOverlapped_Error", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_AboveThresholdsShouldStrictlyFalling_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_AboveThresholdsShouldStrictlyFalling_Error", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_AboveThresholdsShouldStrictlyGrowing_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_AboveThresholdsShouldStrictlyGrowing_Error", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_ChartMarkerType_MarkerAtAllCharts {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_ChartMarkerType_MarkerAtAllCharts", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_ChartMarkerType_MarkerAtEntrySignalTimeFrame {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_ChartMarkerType_MarkerAtEntrySignalTimeFrame", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_ChartMarkerType_None {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_ChartMarkerType_None", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_DurationShouldGreaterThanZero_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_DurationShouldGreaterThanZero_Error", resourceCulture); }
		}
		
		internal static string Str_Econob_EconobSettings_TimeFrameCannotBeEmpty_Error {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_EconobSettings_TimeFrameCannotBeEmpty_Error", resourceCulture); }
		}
		
		internal static string Str_Econob_SentimentsColumn_SelectSignal_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Econob_SentimentsColumn_SelectSignal_Title", resourceCulture); }
		}
		
		internal static string Str_Error_Restore_File_From_Backup {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Error_Restore_File_From_Backup", resourceCulture); }
		}
		
		internal static string Str_GoBack{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_GoBack", resourceCulture);}
		}
		
		internal static string Str_GoForward{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_GoForward", resourceCulture);}
		}
		
		internal static string Str_Help_AboutWindowTitle {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_AboutWindowTitle", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_Compressing {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_Compressing", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_DisconnectAllYourConnections {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_DisconnectAllYourConnections", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_DoYouWantToInterupt {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_DoYouWantToInterupt", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_Loading {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_Loading", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_SaveCompressedUserDirectory_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_SaveCompressedUserDirectory_Title", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_Sending_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_Sending_Format", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_ZipFileIsTooBigMsg_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_ZipFileIsTooBigMsg_Format", resourceCulture); }
		}
		
		internal static string Str_Help_CtlSendUserDirectory2Support_ZipFiles {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_CtlSendUserDirectory2Support_ZipFiles", resourceCulture); }
		}
		
		internal static string Str_Help_DataDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_DataDirectory", resourceCulture); }
		}
		
		internal static string Str_Help_DevelopmentInformation {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_DevelopmentInformation", resourceCulture); }
		}
		
		internal static string Str_Help_ReleaseNotes {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_ReleaseNotes", resourceCulture); }
		}
		
		internal static string Str_Help_SendUserDirectory2Support {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_SendUserDirectory2Support", resourceCulture); }
		}
		
		internal static string Str_Help_UserDirectory {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Help_UserDirectory", resourceCulture); }
		}
		
		internal static string Str_HelpLicenseActivation{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_HelpLicenseActivation", resourceCulture);}
		}
		
		internal static string LayoutTemplateZeroTrust {
			get { return ResourceManager.GetString("LayoutTemplateZeroTrust", resourceCulture); }
		}

		internal static string Str_ValbeZaResetter_Caption {
			get { return ResourceManager.GetString("Str_ValbeZaResetter_Caption", resourceCulture); }
		}

		internal static string Str_HelpManager_CheckForUpdates {
			get { return ResourceManager.GetString("Str_HelpManager_CheckForUpdates", resourceCulture); }
		}

		internal static string Str_HelpManager_CreateSaleOrSupportTicket {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_HelpManager_CreateSaleOrSupportTicket", resourceCulture); }
		}
		
		internal static string Str_HelpManager_VisitForumTitle {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_HelpManager_VisitForumTitle", resourceCulture); }
		}
		
		internal static string Str_HelpManager_YouHaveSupportFreeLicense {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_HelpManager_YouHaveSupportFreeLicense", resourceCulture); }
		}
		
		internal static string Str_ImportingPackage_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_ImportingPackage_Format", resourceCulture); }
		}
		
		internal static string Str_LanguageManager_CultureInfoNullError {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_LanguageManager_CultureInfoNullError", resourceCulture); }
		}
		
		internal static string Str_LanguageManager_NotSuportedCultureInfo {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_LanguageManager_NotSuportedCultureInfo", resourceCulture); }
		}
		
		internal static string Str_LanguageManager_SupportedCustomerLanguages_Deutsch {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_LanguageManager_SupportedCustomerLanguages_Deutsch", resourceCulture); }
		}
		
		internal static string Str_LanguageManager_SupportedCustomerLanguages_English {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_LanguageManager_SupportedCustomerLanguages_English", resourceCulture); }
		}
		
		internal static string Str_Languages {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Languages", resourceCulture); }
		}
		
		internal static string Str_Languages_descr {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Languages_descr", resourceCulture); }
		}
		
		internal static string Str_Languages_RestartValbeZaOnLanguageChange {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Languages_RestartValbeZaOnLanguageChange", resourceCulture); }
		}
		
		internal static string Str_LogViewer_Log_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_LogViewer_Log_Title", resourceCulture); }
		}
		
		internal static string Str_LogViewer_Messages_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_LogViewer_Messages_Title", resourceCulture); }
		}
		
		internal static string Str_Muted{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_Muted", resourceCulture);}
		}
		
		internal static string Str_NavMenuItemsHelper_AlroniaSpaceBtnText {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_NavMenuItemsHelper_AlroniaSpaceBtnText", resourceCulture); }
		}
		
		internal static string Str_OpenSettings{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_OpenSettings", resourceCulture);}
		}
		
		internal static string Str_Reload{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_Reload", resourceCulture);}
		}
		
		internal static string Str_SocialBoard
		{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString("Str_SocialBoard", resourceCulture);
			}
		}
		
		internal static string Str_SoundsManager_MissingSoundsDir_Exception_Message_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SoundsManager_MissingSoundsDir_Exception_Message_Format", resourceCulture); }
		}
		
		internal static string Str_StopLoad{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_StopLoad", resourceCulture);}
		}
		
		internal static string Str_SystemNotificationsHandler_GetString4TradeChangeAction_Closed {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SystemNotificationsHandler_GetString4TradeChangeAction_Closed", resourceCulture); }
		}
		
		internal static string Str_SystemNotificationsHandler_GetString4TradeChangeAction_Created {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SystemNotificationsHandler_GetString4TradeChangeAction_Created", resourceCulture); }
		}
		
		internal static string Str_SystemNotificationsHandler_GetString4TradeChangeAction_Modified {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SystemNotificationsHandler_GetString4TradeChangeAction_Modified", resourceCulture); }
		}
		
		internal static string Str_SystemNotificationsHandler_OrderFilled_Text {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SystemNotificationsHandler_OrderFilled_Text", resourceCulture); }
		}
		
		internal static string Str_SystemNotificationsHandler_SendConnectionsStatus_NoActiveConnections {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SystemNotificationsHandler_SendConnectionsStatus_NoActiveConnections", resourceCulture); }
		}
		
		internal static string Str_SystemNotificationsHandler_TradeChanged_Text {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_SystemNotificationsHandler_TradeChanged_Text", resourceCulture); }
		}
		
		internal static string Str_Unmuted{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_Unmuted", resourceCulture);}
		}
		
		internal static string Str_UpdateClientVersionForGetSupport {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_UpdateClientVersionForGetSupport", resourceCulture); }
		}
		
		internal static string Str_VersionChecker_UserFilesDataInHigherVersion_Message_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_VersionChecker_UserFilesDataInHigherVersion_Message_Format", resourceCulture); }
		}
		
		internal static string Str_Versioning_CtlLoadVersion_DownloadedFileIsBroken {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Versioning_CtlLoadVersion_DownloadedFileIsBroken", resourceCulture); }
		}
		
		internal static string Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_Format", resourceCulture); }
		}
		
		internal static string Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_MessageBox {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_MessageBox", resourceCulture); }
		}
		
		internal static string Str_Versioning_NewMinorVersionAvailable_Format {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Versioning_NewMinorVersionAvailable_Format", resourceCulture); }
		}
		
		internal static string Str_Versioning_NewVersion_Title {
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return ResourceManager.GetString("Str_Versioning_NewVersion_Title", resourceCulture); }
		}
		
		internal static string Str_WebTab{
			[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{return ResourceManager.GetString("Str_WebTab", resourceCulture);}
		}
			internal static global::System.Drawing.Bitmap _105_16x16_32{
			get{return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_105_16x16_32", resourceCulture);}
		}
		
		internal static global::System.Drawing.Bitmap _824_16x16_72{
			get{return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_824_16x16_72", resourceCulture);}
		}
		
		internal static global::System.Drawing.Bitmap _148_16x16_72{
			get{return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_148_16x16_72", resourceCulture);}
		}
		
		internal static global::System.Drawing.Bitmap _394_16x16_72{
			get{return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_394_16x16_72", resourceCulture);}
		}
		
		internal static global::System.Drawing.Bitmap _272_16x16_72{
			get{return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_272_16x16_72", resourceCulture);}
		}
		
		internal static global::System.Drawing.Bitmap _959_16x16_72{
			get{return (global::System.Drawing.Bitmap)ResourceManager.GetObject("_959_16x16_72", resourceCulture);}
		}
		
}
}
