using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core.Properties
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("ValbeZa.Core.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AdditionalFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("AdditionalFilePath", resourceCulture);
            }
        }

        internal static string Core_msg2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Core_msg2", resourceCulture);
            }
        }

        internal static string Core_msg3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Core_msg3", resourceCulture);
            }
        }

        internal static string Core_Two_or_more_plugins_with_the_same_Id_exists__Reinstallation_of_application_should_resolve_the_problem__If_not_please_write_to_support_
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Core_Two_or_more_plugins_with_the_same_Id_exists__Reinstallation_of_application_should_resolve_the_problem__If_not_please_write_to_support_", resourceCulture);
            }
        }

        internal static string Core_UnhandledExceptionDialogText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Core_UnhandledExceptionDialogText", resourceCulture);
            }
        }

        internal static string CtlCreatePackage_Fill_All
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CtlCreatePackage_Fill_All", resourceCulture);
            }
        }

        internal static string CtlCreatePackageAdvancedSettings_Fill_All
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CtlCreatePackageAdvancedSettings_Fill_All", resourceCulture);
            }
        }

        internal static string CtlViewImportedPackages_UpdatePackages_UpdateAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CtlViewImportedPackages_UpdatePackages_UpdateAvailable", resourceCulture);
            }
        }

        internal static string CtlViewImportedPackages_UpdatePackages_UpToDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("CtlViewImportedPackages_UpdatePackages_UpToDate", resourceCulture);
            }
        }

        internal static string License_TrialPeriod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("License_TrialPeriod", resourceCulture);
            }
        }

        internal static string PackageAssemblyInfoTemplate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("PackageAssemblyInfoTemplate", resourceCulture);
            }
        }

        internal static string PluginsLoadIgnoreList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("PluginsLoadIgnoreList", resourceCulture);
            }
        }

        internal static string Srt_File_Format_Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Srt_File_Format_Error", resourceCulture);
            }
        }

        internal static string Str_Absolute_Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Absolute_Path", resourceCulture);
            }
        }

        internal static string Str_AddFile_Worning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_AddFile_Worning", resourceCulture);
            }
        }

        internal static string Str_ValbeZa_StatusBarMessage_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ValbeZa_StatusBarMessage_Format", resourceCulture);
            }
        }

        internal static string Str_AllowedFileFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_AllowedFileFormat", resourceCulture);
            }
        }

        internal static string Str_AssembliesProcessor_UnknownFileExtension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_AssembliesProcessor_UnknownFileExtension", resourceCulture);
            }
        }

        internal static string Str_AssembliesProcessor_ValidateAssemblyDigitalSignature_ValbeZaHasntDigitalSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_AssembliesProcessor_ValidateAssemblyDigitalSignature_ValbeZaHasntDigitalSignature", resourceCulture);
            }
        }

        internal static string Str_AssembliesProcessor_ValidateAssemblyInLicenseManager_PackageLicenseFailure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_AssembliesProcessor_ValidateAssemblyInLicenseManager_PackageLicenseFailure", resourceCulture);
            }
        }

        internal static string Str_Chart_Quick_Indicator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Chart_Quick_Indicator", resourceCulture);
            }
        }

        internal static string Str_CloseNotSaveWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CloseNotSaveWarning", resourceCulture);
            }
        }

        internal static string Str_ContinueLoadingAsk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ContinueLoadingAsk", resourceCulture);
            }
        }

        internal static string Str_Core_ErrorDuringFirstStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_ErrorDuringFirstStart", resourceCulture);
            }
        }

        internal static string Str_Core_Finishing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Finishing", resourceCulture);
            }
        }

        internal static string Str_Core_Initialization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Initialization", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_Configuration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_Configuration", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_InitingMainPlugins_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_InitingMainPlugins_Format", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_InitSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_InitSettings", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_LicenseValidation1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_LicenseValidation1", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_LicenseValidation2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_LicenseValidation2", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_LoadedMainPlugins_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_LoadedMainPlugins_Format", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_LoadingAddtPluginsFiles_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_LoadingAddtPluginsFiles_Format", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_LoadingMainPlugins_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_LoadingMainPlugins_Format", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_LoadingMainPluginsFile_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_LoadingMainPluginsFile_Format", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_PreLoadingMainPlugins_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_PreLoadingMainPlugins_Format", resourceCulture);
            }
        }

        internal static string Str_Core_Loading_SystemTimeValidation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_Loading_SystemTimeValidation", resourceCulture);
            }
        }

        internal static string Str_Core_OutOfMemoryExceptionMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_OutOfMemoryExceptionMessage", resourceCulture);
            }
        }

        internal static string Str_Core_OutOfMemoryExceptionMessage4X86
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_OutOfMemoryExceptionMessage4X86", resourceCulture);
            }
        }

        internal static string Str_Core_SqlCeExceptionIO_Msg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_SqlCeExceptionIO_Msg", resourceCulture);
            }
        }

        internal static string Str_Core_SystemClockChangedWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_SystemClockChangedWarning", resourceCulture);
            }
        }

        internal static string Str_Core_UserDirectoryNotFound_Msg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Core_UserDirectoryNotFound_Msg", resourceCulture);
            }
        }

        internal static string Str_CreatePackage_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CreatePackage_Title", resourceCulture);
            }
        }

        internal static string Str_CreatePackageFromWorkspace_New
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CreatePackageFromWorkspace_New", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_AddAdditionalFile_Dialog_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_AddAdditionalFile_Dialog_Title", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_AuthorisationKeyIsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_AuthorisationKeyIsEmpty", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_EncryptionKeyIsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_EncryptionKeyIsEmpty", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_ExportInstrumentsDbTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_ExportInstrumentsDbTitle", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_OpenPackageDlgTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_OpenPackageDlgTitle", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_OpenPreset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_OpenPreset", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_PackageNameInvalid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_PackageNameInvalid", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_PackageNameIsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_PackageNameIsEmpty", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_PresetRestoringError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_PresetRestoringError", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_ProductNumberIsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_ProductNumberIsEmpty", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_SavePackageDlgFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_SavePackageDlgFilter", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_SavePackageDlgTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_SavePackageDlgTitle", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_SavePreset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_SavePreset", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackage_SavingPackageTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackage_SavingPackageTitle", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackageAdvancedSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackageAdvancedSettings", resourceCulture);
            }
        }

        internal static string Str_CtlCreatePackageAdvancedSettings_AddAdditionalFile_Dialog_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreatePackageAdvancedSettings_AddAdditionalFile_Dialog_Title", resourceCulture);
            }
        }

        internal static string Str_CtlCreateProduct_CreateProductRequestHasBeenSent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreateProduct_CreateProductRequestHasBeenSent", resourceCulture);
            }
        }

        internal static string Str_CtlCreateProduct_ProductNameAlreadyExists
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreateProduct_ProductNameAlreadyExists", resourceCulture);
            }
        }

        internal static string Str_CtlCreateProduct_ProductNameCannotBeEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreateProduct_ProductNameCannotBeEmpty", resourceCulture);
            }
        }

        internal static string Str_CtlCreateProduct_RequestProductEmailBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreateProduct_RequestProductEmailBody", resourceCulture);
            }
        }

        internal static string Str_CtlCreateProduct_RequestProductEmailSubject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreateProduct_RequestProductEmailSubject", resourceCulture);
            }
        }

        internal static string Str_CtlCreateProduct_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlCreateProduct_Title", resourceCulture);
            }
        }

        internal static string Str_CtlMessage_InvalidUrl_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlMessage_InvalidUrl_Format", resourceCulture);
            }
        }

        internal static string Str_CtlMessages_DefaultCaption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlMessages_DefaultCaption", resourceCulture);
            }
        }

        internal static string Str_CtlProducts_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlProducts_Title", resourceCulture);
            }
        }

        internal static string Str_CtlReplaceWorkspace_Previous
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlReplaceWorkspace_Previous", resourceCulture);
            }
        }

        internal static string Str_CtlReplaceWorkspace_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlReplaceWorkspace_Title", resourceCulture);
            }
        }

        internal static string Str_CtlShowImportedFilesWnd_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlShowImportedFilesWnd_Title", resourceCulture);
            }
        }

        internal static string Str_CtlUnhandledException_OnSendEmailToSupport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlUnhandledException_OnSendEmailToSupport", resourceCulture);
            }
        }

        internal static string Str_CtlUnhandledException_SendError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlUnhandledException_SendError", resourceCulture);
            }
        }

        internal static string Str_CtlUnhandledException_SendingText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlUnhandledException_SendingText", resourceCulture);
            }
        }

        internal static string Str_CtlViewImportedFiles_Action2String_Created
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlViewImportedFiles_Action2String_Created", resourceCulture);
            }
        }

        internal static string Str_CtlViewImportedFiles_Action2String_Patched
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlViewImportedFiles_Action2String_Patched", resourceCulture);
            }
        }

        internal static string Str_CtlViewImportedFiles_Action2String_Replaced
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_CtlViewImportedFiles_Action2String_Replaced", resourceCulture);
            }
        }

        internal static string Str_Data_Directory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Data_Directory", resourceCulture);
            }
        }

        internal static string Str_DefaultPackagePresetsPatchName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_DefaultPackagePresetsPatchName", resourceCulture);
            }
        }

        internal static string Str_DeletePackagePreset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_DeletePackagePreset", resourceCulture);
            }
        }

        internal static string Str_DuplicateInstrumentList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_DuplicateInstrumentList", resourceCulture);
            }
        }

        internal static string Str_EditPackage_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_EditPackage_Title", resourceCulture);
            }
        }

        internal static string Str_EditPackagePreset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_EditPackagePreset", resourceCulture);
            }
        }

        internal static string Str_EnterContentPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_EnterContentPage", resourceCulture);
            }
        }

        internal static string GeneralShortErrorDescriptionText
        {
            get { return ResourceManager.GetString("GeneralShortErrorDescriptionText", resourceCulture); }
        }

        internal static string Str_Error_Code_Not_Exist
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Error_Code_Not_Exist", resourceCulture);
            }
        }

        internal static string Str_ExistInstrumentListWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ExistInstrumentListWarning", resourceCulture);
            }
        }

        internal static string Str_ExistInstrumentListWarningHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ExistInstrumentListWarningHeader", resourceCulture);
            }
        }

        internal static string Str_ExistInstrumentListWarningHeaderExplanation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ExistInstrumentListWarningHeaderExplanation", resourceCulture);
            }
        }

        internal static string Str_ExistPackageWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ExistPackageWarning", resourceCulture);
            }
        }

        internal static string Str_File_Path_Wornning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_File_Path_Wornning", resourceCulture);
            }
        }

        internal static string Str_FileNotFound
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_FileNotFound", resourceCulture);
            }
        }

        internal static string Str_FileTypeFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_FileTypeFilter", resourceCulture);
            }
        }

        internal static string Str_FrmTimeBias_GetClockWarningMessage_ClockIsSecondsInAdvance_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_FrmTimeBias_GetClockWarningMessage_ClockIsSecondsInAdvance_Format", resourceCulture);
            }
        }

        internal static string Str_FrmTimeBias_GetClockWarningMessage_YourClockIsMinutesAndSecondsBehind_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_FrmTimeBias_GetClockWarningMessage_YourClockIsMinutesAndSecondsBehind_Format", resourceCulture);
            }
        }

        internal static string Str_FrmTimeBias_GetClockWarningMessage_YourClockIsMinutesAndSecondsInAdvance_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_FrmTimeBias_GetClockWarningMessage_YourClockIsMinutesAndSecondsInAdvance_Format", resourceCulture);
            }
        }

        internal static string Str_FrmTimeBias_GetClockWarningMessage_YourClockIsSecondsBehind_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_FrmTimeBias_GetClockWarningMessage_YourClockIsSecondsBehind_Format", resourceCulture);
            }
        }

        internal static string Str_MessageStatus_Deleted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MessageStatus_Deleted", resourceCulture);
            }
        }

        internal static string Str_MessageStatus_None
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MessageStatus_None", resourceCulture);
            }
        }

        internal static string Str_MessageStatus_NotReaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MessageStatus_NotReaded", resourceCulture);
            }
        }

        internal static string Str_MessageStatus_Pending
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MessageStatus_Pending", resourceCulture);
            }
        }

        internal static string Str_MessageStatus_Postponed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MessageStatus_Postponed", resourceCulture);
            }
        }

        internal static string Str_MessageStatus_Readed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MessageStatus_Readed", resourceCulture);
            }
        }

        internal static string Str_MultiRunWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_MultiRunWarning", resourceCulture);
            }
        }

        internal static string Str_NodeThreeLimit_NodeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_NodeThreeLimit_NodeName", resourceCulture);
            }
        }

        internal static string Str_Package_ErrorReadingLicenseInformationMsg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Package_ErrorReadingLicenseInformationMsg", resourceCulture);
            }
        }

        internal static string Str_Package_ImportPackage_AccessDenied
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Package_ImportPackage_AccessDenied", resourceCulture);
            }
        }

        internal static string Str_Package_ReplaceHotKeyQuestionFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Package_ReplaceHotKeyQuestionFormat", resourceCulture);
            }
        }

        internal static string Str_PackageManager_DoYouReallyWantToRemovePackage_MsgBoxText_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackageManager_DoYouReallyWantToRemovePackage_MsgBoxText_Format", resourceCulture);
            }
        }

        internal static string Str_PackageManager_ImportingPackageTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackageManager_ImportingPackageTitle", resourceCulture);
            }
        }

        internal static string Str_PackageManager_IsContinueWithoutBackup_Msg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackageManager_IsContinueWithoutBackup_Msg", resourceCulture);
            }
        }

        internal static string Str_PackageManager_IsUserAllow2RestartOnImport_MsgBoxText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackageManager_IsUserAllow2RestartOnImport_MsgBoxText", resourceCulture);
            }
        }

        internal static string Str_PackageManager_IsUserAllow2RestartOnRemovet_MsgBoxText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackageManager_IsUserAllow2RestartOnRemovet_MsgBoxText", resourceCulture);
            }
        }

        internal static string Str_PackageManager_PackageTypeNotAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackageManager_PackageTypeNotAllowed", resourceCulture);
            }
        }

        internal static string Str_PackagePresentOverrideWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PackagePresentOverrideWarning", resourceCulture);
            }
        }

        internal static string Str_PcOrProgram
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_PcOrProgram", resourceCulture);
            }
        }

        internal static string Str_Performance_CounterError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Performance_CounterError", resourceCulture);
            }
        }

        internal static string Str_ScriptConverterNotFound
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ScriptConverterNotFound", resourceCulture);
            }
        }

        internal static string Str_Search
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Search", resourceCulture);
            }
        }

        internal static string Str_SelectContentPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_SelectContentPage", resourceCulture);
            }
        }

        internal static string Str_ServerCertificateValidator_WrongServerSecurityCertificate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_ServerCertificateValidator_WrongServerSecurityCertificate", resourceCulture);
            }
        }

        internal static string Str_Service_ActivationKeyIsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Service_ActivationKeyIsEmpty", resourceCulture);
            }
        }

        internal static string Str_Service_AlreadyConnected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Service_AlreadyConnected", resourceCulture);
            }
        }

        internal static string Str_Service_ComputerIdIsEmpty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Service_ComputerIdIsEmpty", resourceCulture);
            }
        }

        internal static string Str_Service_DesconnectedMsgFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Service_DesconnectedMsgFormat", resourceCulture);
            }
        }

        internal static string Str_Successful_Save
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_Successful_Save", resourceCulture);
            }
        }

        internal static string Str_SyncTime_SyncTimeFailedWarning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_SyncTime_SyncTimeFailedWarning", resourceCulture);
            }
        }

        internal static string Str_SysFolderNotAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_SysFolderNotAvailable", resourceCulture);
            }
        }

        internal static string Str_SystemResourceWarningHandler_LowMemoryError_Message_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_SystemResourceWarningHandler_LowMemoryError_Message_Format", resourceCulture);
            }
        }

        internal static string Str_SystemResourceWarningHandler_LowMemoryWarning_Message_Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_SystemResourceWarningHandler_LowMemoryWarning_Message_Format", resourceCulture);
            }
        }

        internal static string Str_TE_Config
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_TE_Config", resourceCulture);
            }
        }

        internal static string Str_TE_Config_File_Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_TE_Config_File_Name", resourceCulture);
            }
        }

        internal static string Str_TimerService_CrossThreadAccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_TimerService_CrossThreadAccess", resourceCulture);
            }
        }

        internal static string Str_UpdatePackage_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_UpdatePackage_Title", resourceCulture);
            }
        }

        internal static string Str_UpdatePackages_Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_UpdatePackages_Title", resourceCulture);
            }
        }

        internal static string Str_User_Directory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_User_Directory", resourceCulture);
            }
        }

        internal static string Str_UserDirectoryConverterHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_UserDirectoryConverterHeader", resourceCulture);
            }
        }

        internal static string Str_UserDirectoryConverterText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_UserDirectoryConverterText", resourceCulture);
            }
        }

        internal static string Str_WorningDeletePreSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("Str_WorningDeletePreSet", resourceCulture);
            }
        }

        internal static string WarningExistInstrumentList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("WarningExistInstrumentList", resourceCulture);
            }
        }

        internal static string XmlAdditionalFilesDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("XmlAdditionalFilesDescription", resourceCulture);
            }
        }
    }
}
