using System;

namespace ValbeZa.ZendaRia.Controls
{
    /// <summary>
    /// This holds the settings used to create a meeting board. Every member is a plain settable
    /// value with no validation, so nulls and a false ForceCreate are the defaults.
    /// </summary>
    public class CreateBoardParams
    {
        private Uri fullUrl;
        private bool forceCreate;
        private string meetingName;
        private string roomId;
        private string inviter;

        /// <summary>
        /// This stays null until it is set, so readers must check it before use.
        /// </summary>
        public Uri FullUrl
        {
            get => fullUrl; set => fullUrl = value;
        }
        public bool ForceCreate
        {
            get { return forceCreate; }
            set { forceCreate = value; }
        }
        public string MeetingName
        {
            get { return meetingName; }
            set { meetingName = value; }
        }
        public string RoomId
        {
            get { return roomId; }
            set { roomId = value; }
        }
        public string Inviter
        {
            get { return inviter; }
            set { inviter = value; }
        }

        /// <summary>
        /// The meeting room of the board: the room id given, else the meeting's name.
        /// </summary>
        internal virtual string GetBoardName(BoardHost.ClientManager clientManager)
        {
            return RoomId ?? MeetingName;
        }

        /// <summary>
        /// A board for the meeting of a group (a yard) by its id.
        /// </summary>
        public sealed class Group : CreateBoardParams
        {
            public long Id { get; set; }

            internal override string GetBoardName(BoardHost.ClientManager clientManager)
            {
                return base.GetBoardName(clientManager) ?? "group-" + Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A board for a webinar by its id.
        /// </summary>
        public sealed class Webinar : CreateBoardParams
        {
            public long Id { get; set; }

            internal override string GetBoardName(BoardHost.ClientManager clientManager)
            {
                return base.GetBoardName(clientManager) ?? "webinar-" + Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
