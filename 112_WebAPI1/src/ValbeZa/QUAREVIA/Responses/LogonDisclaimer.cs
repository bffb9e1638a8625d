/*
 * Event data carrying a client message and an exception from the logon disclaimer step. Both are
 * fixed at construction, and neither is checked for null.
 */
using System;

namespace ValbeZa.QUAREVIA.Responses {
    internal sealed class LogonDisclaimer : EventArgs {
        private readonly WebAPI_1.ClientMsg message;
        private readonly Exception error;

        public WebAPI_1.ClientMsg GetMessage() {
            return this.message;
        }

        public Exception GetError() {
            return this.error;
        }

        public LogonDisclaimer(WebAPI_1.ClientMsg message, Exception error) {
            this.message = message;
            this.error = error;
        }
    }
}
