/*
 * Declares nested helper types of the partial SharedTypes class together with service contracts
 * and enums for tokens, documents, rooms, sessions, meetings, boards and features, spread across
 * separate namespaces. Most members are interfaces, so behaviour lives in their implementers; the
 * concrete code here is a leaf node, a collection, a comparer holder, two overlapping numeric
 * layouts and three feature classes. ITokenProvider hands out an ITokenAuthenticator, which can
 * authenticate either a RestSharp request or a raw HttpWebRequest. IRoomService and
 * IDocumentLoader are disposable API clients, and the enums take their numeric values from
 * declaration order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia.Models;

namespace CoreSupport
{
    internal partial class SharedTypes
    {
        /// <summary>
        /// Terminal node that matches any other node and resolves to itself, so it does not refer
        /// to any other node.
        /// </summary>
        private class LeafNode : NodeBase
        {
            /// <summary>
            /// Returns true for every argument, null included, because other is never read.
            /// </summary>
            internal override bool Matches(NodeBase other)
            {
                return true;
            }

            internal override NodeBase Self()
            {
                return this;
            }
        }

        internal class NodeCollection
        {
            private List<NodeBase> _items;

            public int Count => 0;

            public void Clear()
            {
            }

            public void Add(NodeBase node)
            {
            }

            public NodeBase GetFirst()
            {
                return null;
            }

            public NodeBase GetLast()
            {
                return null;
            }
        }

        [Serializable]
        private sealed class ComparerHolder<T>
        {
            /// <summary>
            /// Static fields of a generic class are separate for each type argument, so each closed
            /// ComparerHolder&lt;T&gt; has its own Instance and its own SortOrder.
            /// </summary>
            public static readonly ComparerHolder<T> Instance = new ComparerHolder<T>();

            /// <summary>
            /// Public, mutable and static, so an assignment is seen by every user of
            /// ComparerHolder&lt;T&gt; for the same T.
            /// </summary>
            public static Comparison<SortedItem> SortOrder;

            internal int Compare(SortedItem x, SortedItem y)
            {
                return 0;
            }
        }

        /// <summary>
        /// All eight fields start at offset 0 and share storage, making the struct 8 bytes wide.
        /// Writing one field reinterprets the same bits through the others without conversion. For
        /// example, setting AsSByte to -1 stores the byte 0xFF, so AsByte then reads 255.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct NumericUnion
        {
            [FieldOffset(0)]
            public byte AsByte;

            [FieldOffset(0)]
            public sbyte AsSByte;

            [FieldOffset(0)]
            public ushort AsUShort;

            [FieldOffset(0)]
            public short AsShort;

            [FieldOffset(0)]
            public uint AsUInt;

            [FieldOffset(0)]
            public int AsInt;

            /// <summary>
            /// After AsLong is written, a narrower field reads the low-order bytes on little-endian
            /// platforms. For example, AsLong = 0x1_0000_0005 gives AsInt 5 and AsByte 5.
            /// </summary>
            [FieldOffset(0)]
            public ulong AsULong;

            [FieldOffset(0)]
            public long AsLong;
        }

        /// <summary>
        /// Same overlapping layout, but capped at four bytes by its widest fields, AsUInt and
        /// AsInt. Because it is public, it can be used outside SharedTypes, whereas NumericUnion
        /// cannot.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct SmallNumericUnion
        {
            [FieldOffset(0)]
            public byte AsByte;

            [FieldOffset(0)]
            public sbyte AsSByte;

            [FieldOffset(0)]
            public ushort AsUShort;

            [FieldOffset(0)]
            public short AsShort;

            [FieldOffset(0)]
            public uint AsUInt;

            [FieldOffset(0)]
            public int AsInt;
        }
    }
}

namespace TokenAuthentication
{
    /// <summary>
    /// Extends RestSharp's authenticator with a second entry point for a plain HttpWebRequest, so
    /// one Token and HeaderName can serve both request types.
    /// </summary>
    internal interface ITokenAuthenticator : RestSharp.Authenticators.IAuthenticator
    {
        string Token { get; }

        string HeaderName { get; }

        void Authenticate(HttpWebRequest request);
    }
}
namespace DocumentLifecycle
{
    /// <summary>
    /// Each callback receives an event-specific argument type, except DocumentApproved, which is
    /// passed a DefaultProvider.
    /// </summary>
    internal interface IDocumentLifecycleListener : DocumentListeners.IDocumentListenerBase
    {
        void DocumentAttached(DocumentAttachmentEvents.DocumentAttachmentArgs args);

        void DocumentUploaded(DocumentAttachmentEvents.DocumentAttachmentArgs args);

        void DocumentOffered(DocumentOfferEvents.DocumentOfferArgs args);

        void DocumentApproved(DefaultProviders.DefaultProvider args);

        void DocumentRejected(DocumentRejectionEvents.DocumentRejectionArgs args);

        void DocumentUpdated(DocumentUpdateEvents.DocumentUpdateArgs args);
    }
}
namespace RoomNotifications
{
    /// <summary>
    /// Opening and closing are reported through the same NotifiedRoom shape.
    /// </summary>
    internal interface IRoomNotifier
    {
        void OnRoomOpened(RoomNotificationShapes.NotifiedRoom room);

        void OnRoomClosed(RoomNotificationShapes.NotifiedRoom room);
    }
}

namespace SessionNotifications
{
    internal interface ISessionListener
    {
        void OnSessionStarted(SessionListenerShapes.ListenedSession session);

        void OnSessionEnded(SessionListenerShapes.ListenedSession session);
    }
}

namespace ZendaRiaMeetings
{
    internal interface IMeetingInfo
    {
        TradeItemModels.TradeItem Meeting { get; }

        /// <summary>
        /// Nullable, so a meeting may have no scheduled start.
        /// </summary>
        DateTime? ScheduledStart { get; }

        MeetingOrganizers.MeetingOrganizer Organizer { get; }

        MeetingLocations.MeetingLocation Location { get; }

        List<IZendaRiaProfile> Participants { get; }

        bool IsParticipant(long userId);

        bool CanJoin(long userId);
    }
}
namespace RoomServices
{
    /// <summary>
    /// Also IDisposable, so whoever holds an implementation must dispose it.
    /// </summary>
    internal interface IRoomService : ApiClients.IApiClient, IDisposable
    {
        Task<RoomOverviews.RoomOverview> GetOverviewAsync();

        Task<RoomSearchResults.RoomSearchResult> FindRoomsAsync(BrokerAccountModels.BrokerAccount account);

        Task<RoomSettingsShapes.RoomSettings> GetSettingsAsync();

        Task LeaveRoomAsync(LeaveRoomRequests.LeaveRoomRequest request);

        Task<AccountTradesLists.AccountTradesList> GetRoomsByIdsAsync(IEnumerable<long> ids);

        Task SaveRoomAsync(RoomSaveShapes.SavedRoom room);
    }
}
namespace BoardTypes
{
    /// <summary>
    /// Members take the implicit values 0 to 4 in declared order, so Private is also
    /// default(BoardType). Inserting or reordering names changes the stored numbers.
    /// </summary>
    internal enum BoardType
    {
        Private,
        Group,
        Community,
        Webinar,
        Exhibition
    }
}
namespace DocumentLoading
{
    /// <summary>
    /// Disposable like IRoomService, and it offers two download overloads that both write into a
    /// caller-supplied Stream.
    /// </summary>
    internal interface IDocumentLoader : ApiClients.IApiClient, IDisposable
    {
        Task LoadDocumentAsync(ProviderInfos.ProviderInfo provider, Stream target);

        Task LoadDocumentAsync(Uri uri, Stream target);

        Task<AttachmentUploadReplies.AttachmentUploadReply> UploadAttachmentAsync(ValbeZa.ZendaRia.ZendaRiaServices.Models.General.ZendaRiaAttachmentUploadContext context, UploadProgressShapes.UploadProgress progress);
    }
}
namespace FeatureSetTwo
{
    internal sealed class PlaceholderFeatureTwo : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name
        {
            get
            {
                return null;
            }
        }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
namespace FeatureSetThree
{
    internal sealed class PlaceholderFeatureThree : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name
        {
            get
            {
                return null;
            }
        }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
namespace FeatureSetOne
{
    internal sealed class PlaceholderFeatureOne : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name
        {
            get
            {
                return null;
            }
        }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
namespace BoardNavigation
{
    internal interface IBoardOpener : IInitable
    {
        Task OpenWebinarBoardAsync(BoardWebinars.BoardWebinar webinar);

        Task OpenYardBoardAsync(BoardYards.BoardYard yard);

        Task OpenFriendBoardAsync(IZendaRiaProfile friend);

        Task OpenBoardAsync(ValbeZa.ZendaRia.ZendaRiaClient.ClientStartParameters clientArgs);

        /// <summary>
        /// Of the three OpenBoardAsync overloads, only this one and the TradeItem overload return
        /// the resulting IControl. The ClientStartParameters overload returns a plain Task.
        /// </summary>
        Task<IControl> OpenBoardAsync(ValbeZa.ZendaRia.Controls.CreateBoardParams args);

        Task<IControl> OpenBoardAsync(TradeItemModels.TradeItem board, bool forceCreateIfNotExists);

        Task OpenUrlAsync(Uri urlToOpen);

        void OpenChat(long userId);
    }
}
namespace TokenProviders
{
    internal interface ITokenProvider
    {
        bool IsAuthenticated { get; }

        /// <summary>
        /// Both token getters take the same optional ifNeedToCreate flag, which defaults to false
        /// when omitted.
        /// </summary>
        Task<ValbeZa.Plugins.ZendaRia.ZendaRiaTokenDescription> GetTokenDescriptionAsync(bool ifNeedToCreate = false);

        Task<TokenAuthentication.ITokenAuthenticator> GetAuthenticatorAsync(bool ifNeedToCreate = false);

        void Reset();
    }
}
namespace SessionStatuses
{
    /// <summary>
    /// Online is 0 and therefore the default value, followed by Offline 1, Ended 2 and Canceled 3.
    /// </summary>
    internal enum SessionStatus
    {
        Online,
        Offline,
        Ended,
        Canceled
    }
}
