/*
 * Holds the session id and stream URL returned when a streaming session is created, with
 * constructors that mirror the base reply's success and error forms.
 */
namespace ValbeZa.Tradier.Commands
{
    public class CreateStreamingSessionResponse
        : ApiResponse
    {
        #region Properties

        private string sessionId;
        public string SessionId
        {
            get => sessionId;
            set => sessionId = value;
        }

        private string url;
        public string Url
        {
            get => url;
            set => url = value;
        }
        #endregion

        #region Constructors

        public CreateStreamingSessionResponse()
        {
        }

        public CreateStreamingSessionResponse(IApiRequest request) : base(request)
        {
        }

        /// <summary>
        /// HasError is true only when a message is given, so callers may pass a null message
        /// unchanged.
        /// </summary>
        public CreateStreamingSessionResponse(IApiRequest request, string errorMessage) : base(
            request, errorMessage != default(string), errorMessage)
        {
        }
        #endregion
    }
}
