using System;

namespace ValbeZa.QUAREVIA.Requests {
    /// <summary>
    /// A message sent to the gateway and when it was sent, so that an answer that doesn't come in
    /// time can be told.
    /// </summary>
    internal sealed class MessageTimer {
        public MessageTimer(WebAPI_1.ClientMsg message) {
            Message = message;
            SentAt = DateTime.UtcNow;
        }

        public WebAPI_1.ClientMsg Message { get; }

        public DateTime SentAt { get; }
    }
}
