/*
 * Declares a meeting room: a disposable ZendaRia group carrying its environment, services, call,
 * meeting record and current participant, with connection and feature flags and async operations
 * for activation, chat and questions. Three init methods are declared, one parameterless and two
 * taking a meeting record. Changes reach subscribers through events for connection status, group
 * data, participants, chat messages, questions and the call.
 */
using System;
using System.Threading.Tasks;
using static ValbeZa.Helper.GeoProvider;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.ZendaRia.Groups;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;
using MeetingRoomShapes;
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
using MeetingRecords;
using eBUltG2JU8XPcSWPVVC;
using KT3vrrJ2vmfpZ7A7TZD;
using fQdIrs3GTaOhAC8cihT;

namespace App.Meetings.Rooms
{
    internal interface IMeetingRoom
        : IZendaRiaGroup,
            IDisposable
    {
        /// <summary>
        /// Settable flag; it is the only property of the room that callers can write.
        /// </summary>
        bool IsLightweightLoad { get; set; }
        string WindowTitle { get; }
        ZendaRiaGroupDescriptor Descriptor { get; }
        RoomCall Call { get; }
        /// <summary>
        /// Typed as the environment interface, which exposes the call, invitation, group and GUI
        /// managers alongside its own service set.
        /// </summary>
        IZendaRiaEnvironment Manager { get; }
        MeetingServiceSet Services { get; }
        ZendaRiaConnectionStatus ConnectionStatus { get; }
        bool IsActive { get; }
        bool IsActivationStatusChangeAllowed { get; }
        bool IsParticipantsEnabled { get; }
        bool IsQuestionsEnabled { get; }
        bool IsChatEnabled { get; }
        bool IsCallingEnabled { get; }
        bool IsSendActionNotifications { get; }
        MeetingRecord Meeting { get; }
        RoomMeetingStatus MeetingStatus { get; }
        RoomType Type { get; }
        RoomCurrentParticipant Me { get; }
        void Init();
        void InitWithMeeting(MeetingRecord meeting);
        void InitMeeting(MeetingRecord meeting);
        Task<System.Collections.Generic.IEnumerable<Language>> GetLanguagesAsync();
        RoomParticipant GetOwnerParticipant();
        RoomParticipant GetMyParticipant();
        RoomParticipant GetParticipant(long participantId);
        System.Collections.Generic.IEnumerable<RoomParticipant> GetParticipants();
        Task<MeetingRecord> GetMeetingAsync(System.Threading.CancellationToken cancellationToken);
        Task ActivateAsync(System.Threading.CancellationToken cancellationToken);
        Task DeactivateAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Every argument is optional: with none given it asks for page 1 with 50 messages, no
        /// filters, and a null cancellation token rather than a default one.
        /// </summary>
        Task<RoomChatMessagePage> GetChatMessagesAsync(
            System.Collections.Generic.IEnumerable<RoomChatMessageFilter> filters = null,
            int page = 1,
            int pageSize = 50,
            System.Threading.CancellationToken? cancellationToken = null
        );
        Task TouchChatMessagesAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Takes raw text, attachments and a reply context, whereas SendChatMessageAsync takes an
        /// already built webhook event.
        /// </summary>
        Task SentChatMessageAsync(
            string text,
            System.Collections.Generic.IList<MediaUpload> attachments,
            EventContext replyTo,
            System.Threading.CancellationToken cancellationToken
        );
        /// <summary>
        /// Identifies the message by its event context, while DeleteChatMessageAsync identifies it
        /// by a long id.
        /// </summary>
        Task EditChatMessageAsync(
            EventContext message,
            string text,
            System.Threading.CancellationToken cancellationToken
        );
        Task SendChatMessageAsync(WebhookEvent message, System.Threading.CancellationToken cancellationToken);
        Task DeleteChatMessageAsync(long messageId, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Page number is required and page size defaults to 100; unlike the chat methods, the
        /// question methods take no cancellation token.
        /// </summary>
        Task<RoomQuestionPage> GetQuestionsAsync(int page, int pageSize = 100);
        Task AskQuestionAsync(string text, ZendaRiaQuestionPrivacy privacy);
        Task WriteQuestionAnswerAsync(RoomQuestion question, string text, ZendaRiaQuestionPrivacy privacy);
        Task CancelQuestionAsync(RoomQuestion question);
        string GetNotificationId();
        void FireParticipantChanged(RoomParticipant participant, RoomParticipantChange change);
        /// <summary>
        /// The payload carries a connection status wrapped in the generic EventArgs type.
        /// </summary>
        event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;
        event EventHandler YardGroupDataChanged;
        event EventHandler<RoomParticipantChangedArgs> ParticipantChanged;
        /// <summary>
        /// The three chat events all carry an EventContext, the same type used when replying to and
        /// editing messages.
        /// </summary>
        event EventHandler<EventArgs<EventContext>> NewChatMessage;
        event EventHandler<EventArgs<EventContext>> UpdateChatMessage;
        event EventHandler<EventArgs<EventContext>> DeleteChatMessage;
        /// <summary>
        /// Question events carry a RoomQuestion, the type WriteQuestionAnswerAsync and
        /// CancelQuestionAsync accept.
        /// </summary>
        event EventHandler<EventArgs<RoomQuestion>> QuestionAsked;
        event EventHandler<EventArgs<RoomQuestion>> QuestionAnswered;
        event EventHandler CallChanged;
    }
}
