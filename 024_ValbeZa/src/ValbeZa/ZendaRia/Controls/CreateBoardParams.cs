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
    }
}
