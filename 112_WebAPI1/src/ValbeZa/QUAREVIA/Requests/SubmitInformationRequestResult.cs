namespace ValbeZa.QUAREVIA.Requests {
    /// <summary>
    /// An information request sent to the gateway: its id and what waits for the report that
    /// carries the same id.
    /// </summary>
    internal sealed class SubmitInformationRequestResult {
        public SubmitInformationRequestResult(uint requestId, PendingRequest request) {
            RequestId = requestId;
            Request = request;
        }

        public uint RequestId { get; }

        public PendingRequest Request { get; }
    }
}
