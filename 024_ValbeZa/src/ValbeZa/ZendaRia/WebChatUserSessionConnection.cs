using System;
using ValbeZa.Plugins;

namespace ValbeZa.ZendaRia
{
    /// <summary>
    /// The program a web-chat session is opened from.
    /// </summary>
    public enum WebChatClientType
    {
        Web,
        ValbeZa
    }

    /// <summary>
    /// How often the user is told of new chat messages; null takes the user's own setting.
    /// </summary>
    public enum NotificationFrequency
    {
        Never,
        Always,
        Hourly,
        Daily
    }

    /// <summary>
    /// A signed-in user's web-chat session (its user and session ids, which the community's pages take in their
    /// address): opened while the service is connected, and closed when the window that opened it disposes it.
    /// </summary>
    public sealed class WebChatUserSessionConnection : IDisposable
    {
        private WebChatUserSessionConnection(string reason, WebChatClientType clientType, NotificationFrequency? frequency, string userId)
        {
            this.Reason = reason;
            this.ClientType = clientType;
            this.NotificationFrequency = frequency;
            this.UserId = userId;
            this.SessionId = Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Why the session was opened, for the log.
        /// </summary>
        public string Reason { get; }

        public WebChatClientType ClientType { get; }

        public NotificationFrequency? NotificationFrequency { get; }

        public string UserId { get; }

        public string SessionId { get; }

        /// <summary>
        /// Opens a session for the signed-in user of the running community manager.
        /// </summary>
        public static WebChatUserSessionConnection GetUserSessionConnection(string reason, WebChatClientType clientType, NotificationFrequency? frequency)
        {
            var profile = Plugins.Core.Instance?.ZendaRiaManager?.MyProfile;
            return new WebChatUserSessionConnection(reason, clientType, frequency, profile?.Id.ToString());
        }

        /// <summary>
        /// Ends the session. The service keeps no chat session for this client, so nothing is sent.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
