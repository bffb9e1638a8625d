using System;
using System.Threading.Tasks;
using static ValbeZa.Helper.GeoProvider;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Groups;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;
using DpiJRwKZGJvhae2MqcT;
using App.Meetings.Environment;
using mUHARazG7BZ9Jp4mvk;
using UYj0gDCfCSfgJ4hiH4J;
using vbUIkjrFEMftPywbx4d;
using xZ8iV52ycTTXV5fXGPr;
using MediaUploads;
using WbGoXHMkdmIwgso8Yg;
using D8vfhW2tZT2MJ8XATMM;
using UR3CssXfyealp2gRUX;
using WebhookEvents;
using fmxsCsoGlOYrf72mSaN;
using LVwfP3NfxK3rdjhWnxy;
using EBDqu3Om40X9DPgN9xk;
using eBUltG2JU8XPcSWPVVC;
using KT3vrrJ2vmfpZ7A7TZD;
using fQdIrs3GTaOhAC8cihT;

namespace App.Meetings.Rooms
{
    /// <summary>
    /// A meeting room, also exposed as a group and disposable, so its owner must dispose it.
    /// </summary>
    internal interface IMeetingRoom
        : IZendaRiaGroup,
            IDisposable
    {
        /// <summary>
        /// Settable, unlike the other state flags, which are read-only.
        /// </summary>
        bool IsLightweightLoad { get; set; }
        string WindowTitle { get; }
        ZendaRiaGroupDescriptor Descriptor { get; }
        XTWs5BK7WWd7ypbnGO3 Call { get; }
        IZendaRiaEnvironment Manager { get; }
        IgTAqSCDiioDSnEFBtx Services { get; }
        ZendaRiaConnectionStatus ConnectionStatus { get; }
        bool IsActive { get; }
        /// <summary>
        /// Check before calling ActivateAsync or DeactivateAsync.
        /// </summary>
        bool IsActivationStatusChangeAllowed { get; }
        /// <summary>
        /// Participants, questions, chat and calling each have their own switch, so one can be off
        /// while others stay on.
        /// </summary>
        bool IsParticipantsEnabled { get; }
        bool IsQuestionsEnabled { get; }
        bool IsChatEnabled { get; }
        bool IsCallingEnabled { get; }
        bool IsSendActionNotifications { get; }
        MeetingRecord Meeting { get; }
        M5K7ia2ve43Z6hFBZru MeetingStatus { get; }
        llyTuQ23reKWYRb1VcN Type { get; }
        fFn3sSr5OxLs0EFvpg8 Me { get; }
        /// <summary>
        /// Init takes no meeting, InitWithMeeting and InitMeeting take a meeting record.
        /// </summary>
        void Init();
        void InitWithMeeting(MeetingRecord meeting);
        void InitMeeting(MeetingRecord meeting);
        Task<System.Collections.Generic.IEnumerable<Language>> GetLanguagesAsync();
        jYmAyuaJ4jmfALl1mV GetOwnerParticipant();
        /// <summary>
        /// My participant and the owner participant can be the same participant.
        /// </summary>
        jYmAyuaJ4jmfALl1mV GetMyParticipant();
        jYmAyuaJ4jmfALl1mV GetParticipant(long participantId);
        System.Collections.Generic.IEnumerable<jYmAyuaJ4jmfALl1mV> GetParticipants();
        Task<MeetingRecord> GetMeetingAsync(System.Threading.CancellationToken cancellationToken);
        Task ActivateAsync(System.Threading.CancellationToken cancellationToken);
        Task DeactivateAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Defaults fetch the first page of 50 with no filters; a null token is allowed.
        /// </summary>
        Task<jkJA4qItFiCApypmFm> GetChatMessagesAsync(
            System.Collections.Generic.IEnumerable<AAgvHOJR5n5dIWdQ8FY> filters = null,
            int page = 1,
            int pageSize = 50,
            System.Threading.CancellationToken? cancellationToken = null
        );
        Task TouchChatMessagesAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// The name reads Sent, not Send; SendChatMessageAsync below is a separate overload taking
        /// a webhook event.
        /// </summary>
        Task SentChatMessageAsync(
            string text,
            System.Collections.Generic.IList<MediaUpload> attachments,
            EventContext replyTo,
            System.Threading.CancellationToken cancellationToken
        );
        Task EditChatMessageAsync(
            EventContext message,
            string text,
            System.Threading.CancellationToken cancellationToken
        );
        Task SendChatMessageAsync(WebhookEvent message, System.Threading.CancellationToken cancellationToken);
        Task DeleteChatMessageAsync(long messageId, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Default page size is 100, twice the chat default of 50.
        /// </summary>
        Task<PdZTlbor604ry95P4Rb> GetQuestionsAsync(int page, int pageSize = 100);
        Task AskQuestionAsync(string text, ZendaRiaQuestionPrivacy privacy);
        Task WriteQuestionAnswerAsync(PGiaUyNDmttU7HhS7o7 question, string text, ZendaRiaQuestionPrivacy privacy);
        Task CancelQuestionAsync(PGiaUyNDmttU7HhS7o7 question);
        string GetNotificationId();
        /// <summary>
        /// Raises ParticipantChanged for the given participant and change.
        /// </summary>
        void FireParticipantChanged(jYmAyuaJ4jmfALl1mV participant, otkMTM2u2ivRvQi3e0c change);
        event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;
        event EventHandler YardGroupDataChanged;
        event EventHandler<oHmMmsHAm1XlMGEePj> ParticipantChanged;
        event EventHandler<EventArgs<EventContext>> NewChatMessage;
        event EventHandler<EventArgs<EventContext>> UpdateChatMessage;
        event EventHandler<EventArgs<EventContext>> DeleteChatMessage;
        event EventHandler<EventArgs<PGiaUyNDmttU7HhS7o7>> QuestionAsked;
        event EventHandler<EventArgs<PGiaUyNDmttU7HhS7o7>> QuestionAnswered;
        event EventHandler CallChanged;
    }
}
