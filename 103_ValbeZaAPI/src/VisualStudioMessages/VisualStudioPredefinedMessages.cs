/*
 * Byte-sized message codes numbered consecutively from 100, so VisualStudioExitMsg is 110, well
 * inside the byte range.
 */
namespace ValbeZa.API.VisualStudioMessages
{
    public enum VisualStudioPredefinedMessages : byte
    {
        VisualStudioInitializeMsg = 100,
        VisualStudioInitializedMsg,
        VisualStudioOpenMsg,
        VisualStudioEditFileMsg,
        VisualStudioCloseFilesMsg,
        VisualStudioUpdatedReferencesMsg,
        VisualStudioBuildMsg,
        VisualStudioBuildedMsg,
        VisualStudioSaveFilesMsg,
        VisualStudioBuildConfigChangedMsg,
        VisualStudioExitMsg,
    }
}
