namespace ValbeZa.ZendaRia.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.ZendaRia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CtlZendaRiaBoard_ChooseMicSpeakersTitle {
            get {
                return ResourceManager.GetString("CtlZendaRiaBoard_ChooseMicSpeakersTitle", resourceCulture);
            }
        }
        
        internal static string CtlZendaRiaBoard_ShowMyStreams {
            get {
                return ResourceManager.GetString("CtlZendaRiaBoard_ShowMyStreams", resourceCulture);
            }
        }
        
        internal static string Str_Calling {
            get {
                return ResourceManager.GetString("Str_Calling", resourceCulture);
            }
        }
        
        internal static string Str_Cancel {
            get {
                return ResourceManager.GetString("Str_Cancel", resourceCulture);
            }
        }
        
        internal static string Str_Chat {
            get {
                return ResourceManager.GetString("Str_Chat", resourceCulture);
            }
        }
        
        internal static string Str_ChoopChat_CameraError {
            get {
                return ResourceManager.GetString("Str_ChoopChat_CameraError", resourceCulture);
            }
        }
        
        internal static string Str_ChoopChat_MicrophoneError {
            get {
                return ResourceManager.GetString("Str_ChoopChat_MicrophoneError", resourceCulture);
            }
        }
        
        internal static string Str_ClientStartParameters_UnknownClientStartParametersFormat_Error {
            get {
                return ResourceManager.GetString("Str_ClientStartParameters_UnknownClientStartParametersFormat_Error", resourceCulture);
            }
        }
        
        internal static string Str_CtlAttendees_ParticipantsSummary_Text_Format {
            get {
                return ResourceManager.GetString("Str_CtlAttendees_ParticipantsSummary_Text_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlAttendeesWrapper_All {
            get {
                return ResourceManager.GetString("Str_CtlAttendeesWrapper_All", resourceCulture);
            }
        }
        
        internal static string Str_CtlAttendeesWrapper_Staff {
            get {
                return ResourceManager.GetString("Str_CtlAttendeesWrapper_Staff", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatEditor_ListenerCannotChatInPrivateMeetings {
            get {
                return ResourceManager.GetString("Str_CtlChatEditor_ListenerCannotChatInPrivateMeetings", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatEditor_SelectFiles_Dialog_Title {
            get {
                return ResourceManager.GetString("Str_CtlChatEditor_SelectFiles_Dialog_Title", resourceCulture);
            }
        }
        
        internal static string Str_CtlChats_CallEnd {
            get {
                return ResourceManager.GetString("Str_CtlChats_CallEnd", resourceCulture);
            }
        }
        
        internal static string Str_CtlChats_CallReject {
            get {
                return ResourceManager.GetString("Str_CtlChats_CallReject", resourceCulture);
            }
        }
        
        internal static string Str_CtlChats_CallRequest {
            get {
                return ResourceManager.GetString("Str_CtlChats_CallRequest", resourceCulture);
            }
        }
        
        internal static string Str_CtlChats_DisabledChat_Title_Format {
            get {
                return ResourceManager.GetString("Str_CtlChats_DisabledChat_Title_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlChats_OpenBoard4Sharing {
            get {
                return ResourceManager.GetString("Str_CtlChats_OpenBoard4Sharing", resourceCulture);
            }
        }
        
        internal static string Str_CtlChats_YouHaveNewMessage {
            get {
                return ResourceManager.GetString("Str_CtlChats_YouHaveNewMessage", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatViewer_CancelEditTooltip {
            get {
                return ResourceManager.GetString("Str_CtlChatViewer_CancelEditTooltip", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatViewer_Delete {
            get {
                return ResourceManager.GetString("Str_CtlChatViewer_Delete", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatViewer_DocumentHostFailed {
            get {
                return ResourceManager.GetString("Str_CtlChatViewer_DocumentHostFailed", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatViewer_Edit {
            get {
                return ResourceManager.GetString("Str_CtlChatViewer_Edit", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatViewer_EditMessageLabel {
            get {
                return ResourceManager.GetString("Str_CtlChatViewer_EditMessageLabel", resourceCulture);
            }
        }
        
        internal static string Str_CtlChatWrapper_NotFriendIfenneTiasYard {
            get {
                return ResourceManager.GetString("Str_CtlChatWrapper_NotFriendIfenneTiasYard", resourceCulture);
            }
        }
        
        internal static string Str_CtlCreateQuestion_QuestionFieldCannotBeEmpty_Message {
            get {
                return ResourceManager.GetString("Str_CtlCreateQuestion_QuestionFieldCannotBeEmpty_Message", resourceCulture);
            }
        }
        
        internal static string Str_CtlInvitation_InvitingYouToMeeting {
            get {
                return ResourceManager.GetString("Str_CtlInvitation_InvitingYouToMeeting", resourceCulture);
            }
        }
        
        internal static string Str_CtlInvitation_JoinMeeting {
            get {
                return ResourceManager.GetString("Str_CtlInvitation_JoinMeeting", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_AnswerFrom_Tooltip_Format {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_AnswerFrom_Tooltip_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_Canceled {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_Canceled", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_CanceledBy_Tooltip_Format {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_CanceledBy_Tooltip_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_CreateNewQuestion_Window_Title {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_CreateNewQuestion_Window_Title", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_NoAnswer_Tooltip {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_NoAnswer_Tooltip", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_QuestionFrom_Tooltip_Format {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_QuestionFrom_Tooltip_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestions_QuestionView_Window_Title {
            get {
                return ResourceManager.GetString("Str_CtlQuestions_QuestionView_Window_Title", resourceCulture);
            }
        }
        
        internal static string Str_CtlQuestionView_Close {
            get {
                return ResourceManager.GetString("Str_CtlQuestionView_Close", resourceCulture);
            }
        }
        
        internal static string Str_CtlSelectPassword_PassConfirmDoNotMatch {
            get {
                return ResourceManager.GetString("Str_CtlSelectPassword_PassConfirmDoNotMatch", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_ChatTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_ChatTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_ConferenceConnectionRestored {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_ConferenceConnectionRestored", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_LinkBitConnectionRestored {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_LinkBitConnectionRestored", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_ParticipantsTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_ParticipantsTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_QuestionsTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_QuestionsTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_ScreenRecordingOptionsTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_ScreenRecordingOptionsTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_ScreenSharingTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_ScreenSharingTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_SettingsNotifications {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_SettingsNotifications", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_SettingsTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_SettingsTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_Start {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_Start", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_Stop {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_Stop", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_StopYardGroup_Confirmation_Format {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_StopYardGroup_Confirmation_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_WebcamSharingTitle {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_WebcamSharingTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaBoard_YouArePresenterInWebinar_Message_Format {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaBoard_YouArePresenterInWebinar_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaSettings_TraderYard_YouAreLoginnedAs_Format {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaSettings_TraderYard_YouAreLoginnedAs_Format", resourceCulture);
            }
        }
        
        internal static string Str_CtlZendaRiaSettings_YouAreNotSignedIn_Message {
            get {
                return ResourceManager.GetString("Str_CtlZendaRiaSettings_YouAreNotSignedIn_Message", resourceCulture);
            }
        }
        
        internal static string Str_CtlWebinarsViewer_Choop {
            get {
                return ResourceManager.GetString("Str_CtlWebinarsViewer_Choop", resourceCulture);
            }
        }
        
        internal static string Str_CtlWebinarsViewer_ExternalWebinar {
            get {
                return ResourceManager.GetString("Str_CtlWebinarsViewer_ExternalWebinar", resourceCulture);
            }
        }
        
        internal static string Str_CtlWebLogin_AreYouSureYouWant2Close_Message {
            get {
                return ResourceManager.GetString("Str_CtlWebLogin_AreYouSureYouWant2Close_Message", resourceCulture);
            }
        }
        
        internal static string Str_CtlWebLogin_DoYouWantUseSamePass {
            get {
                return ResourceManager.GetString("Str_CtlWebLogin_DoYouWantUseSamePass", resourceCulture);
            }
        }
        
        internal static string Str_CtlWebLogin_JoinWindowTitle {
            get {
                return ResourceManager.GetString("Str_CtlWebLogin_JoinWindowTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlWebLogin_LoginWindowTitle {
            get {
                return ResourceManager.GetString("Str_CtlWebLogin_LoginWindowTitle", resourceCulture);
            }
        }
        
        internal static string Str_CtlWriteAnswer_AnswerFieldCannotBeEmpty_Message {
            get {
                return ResourceManager.GetString("Str_CtlWriteAnswer_AnswerFieldCannotBeEmpty_Message", resourceCulture);
            }
        }
        
        internal static string Str_DataGridViewZendaRiaImageCell_FailedToLoadImage_Message_Format {
            get {
                return ResourceManager.GetString("Str_DataGridViewZendaRiaImageCell_FailedToLoadImage_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_Friends {
            get {
                return ResourceManager.GetString("Str_Friends", resourceCulture);
            }
        }
        
        internal static string Str_GuiHandler_ZendaRiaAuthenticationFailed_Exception_Message {
            get {
                return ResourceManager.GetString("Str_GuiHandler_ZendaRiaAuthenticationFailed_Exception_Message", resourceCulture);
            }
        }
        
        internal static string Str_GuiHandler_ZendaRiaGroupsLoadingMenuItems {
            get {
                return ResourceManager.GetString("Str_GuiHandler_ZendaRiaGroupsLoadingMenuItems", resourceCulture);
            }
        }
        
        internal static string Str_GuiHandler_ZendaRiaWebLogin_Title {
            get {
                return ResourceManager.GetString("Str_GuiHandler_ZendaRiaWebLogin_Title", resourceCulture);
            }
        }
        
        internal static string Str_MeetingNotifier_ChatNotificationContent_AuthorInGroup_Format {
            get {
                return ResourceManager.GetString("Str_MeetingNotifier_ChatNotificationContent_AuthorInGroup_Format", resourceCulture);
            }
        }
        
        internal static string Str_MeetingNotifier_ChatNotificationContent_AuthorInWebinar_Format {
            get {
                return ResourceManager.GetString("Str_MeetingNotifier_ChatNotificationContent_AuthorInWebinar_Format", resourceCulture);
            }
        }
        
        internal static string Str_MyAccount {
            get {
                return ResourceManager.GetString("Str_MyAccount", resourceCulture);
            }
        }
        
        internal static string Str_SaveAs_AttachmentExtension_Format {
            get {
                return ResourceManager.GetString("Str_SaveAs_AttachmentExtension_Format", resourceCulture);
            }
        }
        
        internal static string Str_SaveAs_ChatMessageAttachmentDocument_Title {
            get {
                return ResourceManager.GetString("Str_SaveAs_ChatMessageAttachmentDocument_Title", resourceCulture);
            }
        }
        
        internal static string Str_SaveAs_ChatMessageVideo_Title {
            get {
                return ResourceManager.GetString("Str_SaveAs_ChatMessageVideo_Title", resourceCulture);
            }
        }
        
        internal static string Str_SaveAs_VideoExtension_Format {
            get {
                return ResourceManager.GetString("Str_SaveAs_VideoExtension_Format", resourceCulture);
            }
        }
        
        internal static string Str_ScreenDeviceViewItem_FullScreenDesktop_DisplayName {
            get {
                return ResourceManager.GetString("Str_ScreenDeviceViewItem_FullScreenDesktop_DisplayName", resourceCulture);
            }
        }
        
        internal static string Str_ScreenDeviceViewItem_Monitor_DisplayName_Format {
            get {
                return ResourceManager.GetString("Str_ScreenDeviceViewItem_Monitor_DisplayName_Format", resourceCulture);
            }
        }
        
        internal static string Str_ScreenDeviceViewItem_Window_DisplayName_Format {
            get {
                return ResourceManager.GetString("Str_ScreenDeviceViewItem_Window_DisplayName_Format", resourceCulture);
            }
        }
        
        internal static string Str_SharedDataHeader {
            get {
                return ResourceManager.GetString("Str_SharedDataHeader", resourceCulture);
            }
        }
        
        internal static string Str_SignalsColumn_MenuItem_ApproveData {
            get {
                return ResourceManager.GetString("Str_SignalsColumn_MenuItem_ApproveData", resourceCulture);
            }
        }
        
        internal static string Str_SignalsColumn_MenuItem_ChangeInstrument {
            get {
                return ResourceManager.GetString("Str_SignalsColumn_MenuItem_ChangeInstrument", resourceCulture);
            }
        }
        
        internal static string Str_SignalsColumn_MenuItem_DismissSignals {
            get {
                return ResourceManager.GetString("Str_SignalsColumn_MenuItem_DismissSignals", resourceCulture);
            }
        }
        
        internal static string Str_SignalsColumn_MenuItem_RejectData {
            get {
                return ResourceManager.GetString("Str_SignalsColumn_MenuItem_RejectData", resourceCulture);
            }
        }
        
        internal static string Str_SignalsColumn_MenuItem_ZendaRia {
            get {
                return ResourceManager.GetString("Str_SignalsColumn_MenuItem_ZendaRia", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRia_SharedDataViewer {
            get {
                return ResourceManager.GetString("Str_ZendaRia_SharedDataViewer", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_JoinedTheChat_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_JoinedTheChat_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_LeavedTheChat_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_LeavedTheChat_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_MeetingInvite_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_MeetingInvite_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_None_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_None_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_StartedAudioStreaming_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_StartedAudioStreaming_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_StartedScreenStreaming_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_StartedScreenStreaming_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_StartedVideoStreaming_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_StartedVideoStreaming_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_StoppedAudioStreaming_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_StoppedAudioStreaming_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_StoppedScreenStreaming_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_StoppedScreenStreaming_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaChatMessageAction_StoppedVideoStreaming_Message_Format {
            get {
                return ResourceManager.GetString("Str_ZendaRiaChatMessageAction_StoppedVideoStreaming_Message_Format", resourceCulture);
            }
        }
        
        internal static string Str_ZendaRiaManager_MercuryVersionRequireZendaRiaSignIn {
            get {
                return ResourceManager.GetString("Str_ZendaRiaManager_MercuryVersionRequireZendaRiaSignIn", resourceCulture);
            }
        }
        
        internal static string Str_VideoConferencing_Engine_Changing {
            get {
                return ResourceManager.GetString("Str_VideoConferencing_Engine_Changing", resourceCulture);
            }
        }
        
        internal static string Str_WebinarBoard_Title_Format {
            get {
                return ResourceManager.GetString("Str_WebinarBoard_Title_Format", resourceCulture);
            }
        }
        
        internal static string Str_Webinars {
            get {
                return ResourceManager.GetString("Str_Webinars", resourceCulture);
            }
        }
        
        internal static string Str_YardBoard_Title_Format {
            get {
                return ResourceManager.GetString("Str_YardBoard_Title_Format", resourceCulture);
            }
        }
        
        internal static string Str_Yards {
            get {
                return ResourceManager.GetString("Str_Yards", resourceCulture);
            }
        }
        
        internal static string Str_You_exceed_the_limit_of_Signals_per_day {
            get {
                return ResourceManager.GetString("Str_You_exceed_the_limit_of_Signals_per_day", resourceCulture);
            }
        }
        
        internal static string Str_YouAreStreamingToZendaRia {
            get {
                return ResourceManager.GetString("Str_YouAreStreamingToZendaRia", resourceCulture);
            }
        }
        
        internal static string ZendaRia_Call_Join {
            get {
                return ResourceManager.GetString("ZendaRia_Call_Join", resourceCulture);
            }
        }
        
        internal static string ZendaRia_Call_Leave {
            get {
                return ResourceManager.GetString("ZendaRia_Call_Leave", resourceCulture);
            }
        }
        
        internal static string ZendaRia_Call_Reject {
            get {
                return ResourceManager.GetString("ZendaRia_Call_Reject", resourceCulture);
            }
        }
        
        internal static string ZendaRia_Call_Request {
            get {
                return ResourceManager.GetString("ZendaRia_Call_Request", resourceCulture);
            }
        }
    }
}
