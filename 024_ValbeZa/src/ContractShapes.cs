// Shapes the community's contracts and models are written against, which stand nowhere else: each is
// only the name its callers use (a base, a parameter, a reply or an item), with nothing that no caller asks for.
using System;

namespace App.Lists
{
    internal class ItemCollection<T> { }
    internal class ResultItem { }
}

namespace MeetingRecords
{
    internal class MeetingRecord { }
}

namespace EnvironmentShapes
{
    internal class EnvironmentCallManager { }
    internal class EnvironmentInvitationsManager { }
    internal class MeetingServiceSet { }
    internal class EnvironmentGroupsFactory { }
    internal class EnvironmentGuiHandler { }
    internal class EnvironmentMeetingNotifier { }
}

namespace MeetingEventShapes
{
    internal interface IMeetingEventListenerBase { }
    internal class EventMeeting { }
    internal class EventParticipant { }
    internal class EventChatMessage { }
    internal class EventChatMessageTouch { }
    internal class EventQuestion { }
}

namespace ApiClientBases
{
    internal interface IApiClientBase { }
}

namespace MeetingFileInfos
{
    internal class MeetingFileInfo { }
}

namespace MeetingResponses
{
    internal class MeetingResponse { }
}

namespace FileUploadResponses
{
    internal class FileUploadResponse { }
}

namespace FileUpdates
{
    internal class FileUpdateDetails { }
}

namespace ParticipantPages
{
    internal class ParticipantPage { }
}

namespace ParticipantQueries
{
    internal class ParticipantQuery { }
}

namespace MeetingRoomShapes
{
    internal class RoomQuestionPage { }
    internal class RoomQuestion { }
    internal class RoomParticipant { }
    internal class RoomParticipantChange { }
    internal class RoomParticipantChangedArgs { }
    internal class RoomCall { }
    internal class MeetingServiceSet { }
    internal class RoomMeetingStatus { }
    internal class RoomType { }
    internal class RoomCurrentParticipant { }
    internal class RoomChatMessagePage { }
    internal class RoomChatMessageFilter { }
}

namespace SignalsPages
{
    internal class SignalsPage { }
}

namespace MeetingEventSourceShapes
{
    internal class MeetingSourceEventArgs { }
}

namespace FileUploadRequests
{
    internal class FileUploadRequest { }
}

namespace WebinarPages
{
    internal class WebinarPage { }
}

namespace WebinarDetailsResponses
{
    internal class WebinarDetailsResponse { }
}

namespace WebinarSummaries
{
    internal class WebinarSummary { }
}

namespace WebinarUpdateResults
{
    internal class WebinarUpdateResult { }
}

namespace WebinarUpdates
{
    internal class WebinarUpdate { }
}

namespace App.Orders
{
    internal enum OrderAction { }
    internal class TradeInfo { }
}

namespace App.Photos
{
}

namespace PhotoImages
{
    internal class PhotoImage { }
}

namespace WebinarParts
{
    internal class ExecutionInfo { }
    internal class WebinarPicture { }
    internal class WebinarOwner { }
    internal class WebinarLanguage { }
}

namespace MeetingServiceShapes
{
    internal interface IServiceBase { }
    internal class MeetingPage { }
    internal class MeetingQuery { }
    internal class MeetingResult { }
    internal class MeetingSummary { }
    internal class MeetingUpdate { }
    internal class MeetingBatchResult { }
    internal class MeetingId { }
    internal class ParticipantList { }
    internal class ParticipantDetails { }
    internal class RecordingInfo { }
    internal class IMeetingRecord { }
    internal class FileUpload { }
    internal class AttachmentKind { }
    internal class AttachmentResult { }
}

namespace Batching
{
    internal class ChatMessage { }
}

namespace PreviewBase
{
    internal abstract class PreviewItemBase
    {
        protected abstract Uri GetImageUri();
    }
}

namespace PreviewModels
{
    internal class PreviewSource { }
}

namespace BoardHost
{
    /// <summary>
    /// The community manager a meeting board is opened for (the board factory's handle on it); a plain one
    /// (no manager) serves as a lock object.
    /// </summary>
    internal class ClientManager
    {
        public ClientManager() { }

        public ClientManager(ValbeZa.Plugins.ZendaRia.IZendaRiaManager manager)
        {
            this.Manager = manager;
        }

        public ValbeZa.Plugins.ZendaRia.IZendaRiaManager Manager { get; }
    }
}

namespace CallManagers
{
    internal class CallManager { }
}

namespace MeetingModels
{
    internal class Meeting { }
}

namespace Challenges
{
    internal class Level { }
    internal class ChallengeDetails { }
}

namespace ChatNotifications
{
    internal class ChatMessageArgs { }
}

namespace ClientBases
{
    internal class ClientBase { }
}

namespace Collections
{
    internal class EntityCollectionBase<T> { }
    internal class ListItem { }
}

namespace ApiSessions
{
    internal interface IApiSession { }
}

namespace ContentModels
{
    internal class ContentOverview { }
}

namespace ContentResults
{
    internal class ContentQueryResult { }
}

namespace ContentQueries
{
    internal class ContentQuery { }
}

namespace Questions
{
    internal class QuestionList { }
}

namespace Posts
{
    internal class PostRequest { }
}

namespace Users
{
    internal class UserList { }
}

namespace TradeItems
{
    internal class TradeItem { }
}

namespace TraderManagement
{
    internal class TraderManager { }
    internal class TradeDocument { }
}

namespace DocumentObservers
{
    internal interface IDocumentObserverBase { }
    internal class ObservedDocument { }
    internal class DocumentOffer { }
    internal class DocumentRejection { }
    internal class DocumentUpdate { }
}

namespace DocumentHandling
{
    internal class DocumentHandlerCore { }
}

namespace FileModels
{
    internal class ZendaRiaFileBaseModel { }
}

namespace Uploads
{
    internal class AttachmentUploadResult { }
}

/// <summary>
/// A key of an event the community's socket channel emits: its name, the event and its argument.
/// </summary>
internal abstract class EmitKeyBase
{
    public abstract string KeyName { get; }

    public abstract string EmitEventName { get; }

    public abstract object EmitArg { get; }

    public abstract bool Equals(EmitKeyBase other);
}
internal class PortfolioItem { }
internal class ProviderInfo { }
internal class SharingSourceBase { }
internal class TradeItem { }
internal class Period { }
internal class Trade { }
internal class ListBase<T> { }
internal class TradeRecord { }
internal class ProviderIdConverter { }

namespace EventPayloads
{
    internal interface IEventBase { }
    internal class EventPayload { }
}

namespace ListResponseBases
{
    internal class ListResponseBase<T> { }
}

namespace ItemListEntries
{
    internal class ItemListEntry { }
}

namespace ItemResponses
{
    internal class EntityCollectionBase<T> { }
    internal class ResponseItem { }
}

namespace ListResponses
{
    internal class EntityCollectionBase<T> { }
}

namespace ResponseItems
{
    internal class ResponseItem { }
}

namespace ZendaRiaManagers
{
    internal class CallManagerCore { }
    internal class IInvitationsManager { }
    internal class ZendaRiaServices { }
    internal class GroupFactory { }
    internal class IGuiHandler { }
    internal class INotifier { }
}

namespace MeetingDetailShapes
{
    internal class MeetingDetails { }
    internal class MeetingSchedule { }
    internal class MeetingRoom { }
}

namespace ParticipantStates
{
    internal class ParticipantStatus { }
}

namespace ParticipantRoles
{
    internal class ParticipantRole { }
}

namespace ParticipantKinds
{
    internal class ParticipantKind { }
}

namespace ParticipantChangeKinds
{
    internal class ParticipantChangeKind { }
}

namespace MeetingSessions
{
    internal class RecordBase<T> { }
    internal class MeetingRecord { }
    internal class Participant { }
}

namespace MembershipRoles
{
    internal class MembershipRole { }
}

namespace MembershipPermissionSets
{
    internal class MembershipPermissions { }
}

namespace ZendaRiaClients
{
    /// <summary>
    /// A meeting the user takes part in: its window and, once joined, the video engine's session.
    /// </summary>
    internal class ZendaRiaClient
    {
        public System.Windows.Forms.Control Control { get; set; }

        public raldaNo.NorneTix.Client.ClientTypes.RealtimeSessionResult SessionResult { get; set; }
    }
}

namespace NotificationPlaces
{
    internal class NotificationPlace { }
}

namespace NotificationContentVersions
{
    internal class NotificationContentVersion { }
}

namespace MeetingListings
{
    internal class MeetingListing { }
}

namespace MeetingPages
{
    internal class MeetingPage { }
}

namespace Recordings
{
    internal class RecordingList { }
}

namespace SessionModels
{
    internal class SessionInfo { }
}

namespace MeetingDetailsModels
{
    internal class MeetingDetails { }
}

namespace Downloads
{
    internal class AttachmentDownloadResult { }
}

namespace CommentOptions
{
    internal class AttachmentDescriptionOptions { }
}

namespace ChannelEntries
{
    internal class ChannelEntry { }
}

namespace EventEntries
{
    internal class EventEntry { }
}

namespace MemberEntries
{
    internal class MemberEntry { }
    internal abstract class DataSourceBase<T>
    {
        protected abstract string SourceName { get; }
    }
}

namespace ResourceBases
{
    internal class ResourceBase { }
}

namespace PayloadBases
{
    internal class PayloadBase { }
}

namespace TradeEntries
{
    internal class DateRange { }
    internal class TradeEntry { }
}

namespace ParticipantRoleModels
{
    internal class ParticipantRole { }
}

namespace PermissionSets
{
    internal class PermissionSet { }
}

namespace ServiceLocators
{
    internal class IServiceLocator { }
}

namespace WebinarVideos
{
    internal class VideoMedia { }
    internal class NamedEntity { }
}

namespace ReferenceModels
{
    internal abstract class NodeBase
    {
        internal abstract NodeBase GetSelf();
    }
    internal class ComparedItem { }
}

namespace ChoopChatModel
{
    internal class RequestMessage { }
    internal class ParticipantMediaState { }
    internal interface IStateListener { }
}

namespace ResponseTypes
{
    internal class ListEntry { }
}

namespace ParticipantInfos
{
    internal class ParticipantInfo2 { }
}

namespace ResponseBases
{
    internal class ResponseBase { }
}

namespace SessionBases
{
    internal class SessionBase { }
}

namespace ChoopChatIpcComm
{
    internal class IpcParticipant { }
}

namespace SinkOrders
{
    internal class SinkOrder { }
}

namespace SubscriptionTargets
{
    internal class SubscriptionTarget { }
}

namespace UserListEntries
{
    internal class UserListEntry { }
}

namespace UserProfiles
{
    internal class Image2
    {
        [Newtonsoft.Json.JsonProperty("source")]
        public string Uri { get; set; }
    }
}

namespace WebhookEvents
{
    internal enum WebhookEventType
    {
        StreamVideoStart,
        StreamVideoStop,
        StreamAudioStart,
        StreamAudioStop,
        StreamScreenStart,
        StreamScreenStop,
        ParticipantJoin,
        ParticipantLeave,
        MeetingInvite
    }
    internal class EventContext { }
}

namespace Webinars
{
    internal class Execution { }
    internal class Image2 { }
    internal class Language2 { }
}

namespace NodeContainerBases
{
    internal class NodeContainerBase { }
}

namespace NodeBases
{
    internal abstract class NodeBase
    {
        internal virtual NodeBase GetSelf() => this;
    }
}

namespace TierNotifiers
{
    internal interface ITierNotifier { }
}

namespace TierInfos
{
    internal class TierInfo { }
}

namespace MeetingParticipants
{
    internal class QuestionPage { }
    internal class Question { }
    internal class ParticipantChangeKind { }
    internal class ParticipantChangedArgs { }
    internal class ChatMessage { }
    internal class CallManager { }
    internal class ClientManager { }
    internal class YardServices { }
    internal class Meeting { }
    internal class MeetingState { }
    internal class YardGroupType { }
    internal class CurrentParticipant { }
    internal class ChatMessagePage { }
    internal class ChatAttachment { }
    internal class ChatMessageRequest { }
}

namespace ParticipantModels
{
    internal class ParticipantBase { }
    internal enum ParticipantRole
    {
        Listener,
        Speaker
    }
    [Flags]
    internal enum PermissionSet
    {
        None = 0,
        RaiseHand = 1,
        Host = 2,
        Speak = 4,
        Video = 8,
        CanSpeak = 16,
        Moderator = 32
    }
    /// <summary>
    /// The meeting room a participant is in, as the signed-in user sees it.
    /// </summary>
    internal abstract class Room
    {
        public abstract long UserId { get; }

        public abstract string UserName { get; }

        public abstract bool IsHost { get; }

        public abstract Capabilities Capabilities { get; }

        public abstract ConversationResult Meeting { get; }

        public abstract ParticipantRole Role { get; }

        public abstract PermissionSet Permissions { get; }

        public abstract System.Threading.Tasks.Task AssignRoleAsync(long userId, ParticipantRole? role);

        public abstract System.Threading.Tasks.Task SetPermissionAsync(long userId, PermissionSet permissions, bool set);

        public abstract System.Threading.Tasks.Task RefreshAsync();
    }
    internal class Capabilities { }
    internal class ChannelEntry { }
    internal class ConversationResult { }
}

namespace ApiResponses
{
    internal class Entry { }
}

namespace ServiceCollections
{
    internal class ServiceCollection { }
}

namespace ProfileBases
{
    internal abstract class ProfileBase
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public long Id { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("system_name")]
        public string SystemName { get; set; }

        [Newtonsoft.Json.JsonProperty("picture")]
        public PhotoModels.ProfilePhoto Photo { get; set; }

        public ValbeZa.Plugins.ZendaRia.Models.IZendaRiaPhoto Picture => Photo;
    }
}

namespace ProfileContexts
{
    internal class ProfileContext { }
}

namespace ProfileAccounts
{
    internal class ProfileAccount { }
}

namespace AQXeBR6TLLHGXHJyQ6A
{
}

namespace Bu2xk6MfPPE4MUNDA5f
{
}

namespace CdjgXoIvGY4MOW7Awah
{
}

namespace Controllables.InvitationsMgmt
{
}

namespace Core.Url
{
}

namespace D8vfhW2tZT2MJ8XATMM
{
}

namespace EBQgKSYcYEDDOt3GLWC
{
}

namespace F2fpILr1oKc5CXRwkfU
{
}

namespace FLmXHQRLjAk3u0eDRLg
{
}

namespace FokNQNpGsshqdGkT6nJ
{
}

namespace GVuTPQrk4wx2A6pitHi
{
}

namespace GuiTest
{
}

namespace Helper
{
}

namespace KS4jD5Kfu21576JQC72
{
}

namespace KT3vrrJ2vmfpZ7A7TZD
{
}

namespace KjrhvtYvjpt0Apa01qT
{
}

namespace LVwfP3NfxK3rdjhWnxy
{
}

namespace Logging
{
}

namespace LwI0QPEGypwJ78BEXs
{
}

namespace Misc
{
}

namespace NlqG4jFYr7kwOCqFeoC
{
}

namespace Pjx6jPXNNG1I4mVbNE
{
}

namespace QPOkTOyRTiPoc1Ny1XZ
{
}

namespace UR3CssXfyealp2gRUX
{
}

namespace UYj0gDCfCSfgJ4hiH4J
{
}

namespace Up0jHrEtUOONXppNe0W
{
}

namespace VFrZ9thmZ2hwGijTur7
{
}

namespace VaFRWwYlnttD03tK3Tq
{
}

namespace W2DQrbIYl9CDR2JQyGN
{
}

namespace WbGoXHMkdmIwgso8Yg
{
}

namespace WdS8SyEjmWWTkfy2Hxr
{
}

namespace Xja6xuQrLx5GBBNk4oP
{
}

namespace YNbLiO2kEy6aMFj4XLM
{
}

namespace eBUltG2JU8XPcSWPVVC
{
}

namespace fKn5gm6HdO0Aml4rhD7
{
}

namespace fQdIrs3GTaOhAC8cihT
{
}

namespace fXe64FEsLAndO4sSAVJ
{
}

namespace fmxsCsoGlOYrf72mSaN
{
}

namespace jbAeTipaKTZYnZvpvfv
{
}

namespace kNKl2NEO3oNXLhgvTEg
{
}

namespace lBOk2SaoBqdAdJgCR0c
{
}

namespace mUHARazG7BZ9Jp4mvk
{
}

namespace qVpdHSKbmfCWUSYiyfp
{
}

namespace r3X8QbalLFXQkFHwkPw
{
}

namespace riDoo6g3mKfl8Fkf7XH
{
}

namespace stejMuEbO1AvBeV9BDW
{
}

namespace tsRMSN2Ih3LYbYLFTM7
{
}

namespace uMaSpuEpR1EX6q71OKrY
{
}

namespace ueQ9VXFJWlX5je9mlrh
{
}

namespace vbUIkjrFEMftPywbx4d
{
}

namespace xJ7yEWXZFCqeriYe0va
{
}

namespace xZ8iV52ycTTXV5fXGPr
{
}

namespace ymSY1693WRPFVlvMpjr
{
}

namespace z5mPo6E81a1HT6M4Rvr
{
}

namespace zHpeNW4KbnWU2pVUFCA
{
}

namespace zfmTcl1A2NZrW39GjGu
{
}

namespace ValbeZa.ZendaRia.Controls.Board.Controllables.InvitationsMgmt { }
namespace ValbeZa.ZendaRia.Controls.Board.Layout { }

namespace CoreSupport
{
    internal abstract class NodeBase
    {
        internal abstract bool Matches(NodeBase other);

        internal abstract NodeBase Self();
    }
    internal class SortedItem { }
}

namespace DocumentListeners
{
    internal interface IDocumentListenerBase { }
}

namespace DocumentAttachmentEvents
{
    internal class DocumentAttachmentArgs { }
}

namespace DocumentOfferEvents
{
    internal class DocumentOfferArgs { }
}

namespace DefaultProviders
{
    internal class DefaultProvider { }
}

namespace DocumentRejectionEvents
{
    internal class DocumentRejectionArgs { }
}

namespace DocumentUpdateEvents
{
    internal class DocumentUpdateArgs { }
}

namespace RoomNotificationShapes
{
    internal class NotifiedRoom { }
}

namespace SessionListenerShapes
{
    internal class ListenedSession { }
}

namespace TradeItemModels
{
    internal class TradeItem { }
}

namespace MeetingOrganizers
{
    internal class MeetingOrganizer { }
}

namespace MeetingLocations
{
    internal class MeetingLocation { }
}

namespace ApiClients
{
    internal interface IApiClient { }
}

namespace RoomOverviews
{
    internal class RoomOverview { }
}

namespace RoomSearchResults
{
    internal class RoomSearchResult { }
}

namespace BrokerAccountModels
{
    internal class BrokerAccount { }
}

namespace RoomSettingsShapes
{
    internal class RoomSettings { }
}

namespace LeaveRoomRequests
{
    internal class LeaveRoomRequest { }
}

namespace AccountTradesLists
{
    internal class AccountTradesList { }
}

namespace RoomSaveShapes
{
    internal class SavedRoom { }
}

namespace AttachmentUploadReplies
{
    internal class AttachmentUploadReply { }
}

namespace UploadProgressShapes
{
    internal class UploadProgress { }
}

namespace BoardWebinars
{
    internal class BoardWebinar { }
}

namespace BoardYards
{
    internal class BoardYard { }
}

namespace PopupSessionControls
{
    internal class SessionEventArgs { }
    internal class ParticipantInfo2 { }
    internal class PopupBase { }
    internal interface ISessionListener { }
}

namespace ProfileServices
{
    internal class ProfileService { }
    internal class ControlContext { }
}


namespace XGEgf1vv2kUOQ2JakP4
{
}


namespace ZendaRiaAuth
{
    internal abstract class TokenProviderBase { }
    internal class SessionToken { }
    internal class AccountInfo : Accounts.AccountInfo { }
}

namespace Mn8VcXHA2FI5fkiIXx { }
namespace PBltggYPhdjHJk3QH77 { }
namespace wyJ6jm7LFtugc2jRs2 { }

namespace SocketEvents
{
    internal class SocketClientContext { }
    internal enum RetryPolicy { }
    internal interface IResponseModel { }
    internal class EventKey { }
    internal interface IEventPayload { }
}

namespace KAZRCqAcmTMkF61UFdH { }
namespace LXg48HrWuHHyBXlFmhw { }
namespace cgC8JVhrKcnc1adesqZ { }
namespace oXMJlcrHV4NFyqyFo0R { }
namespace uZdy65ANtyhi2qQl1Tp { }
