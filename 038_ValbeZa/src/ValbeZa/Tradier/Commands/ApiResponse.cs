/*
 * Base reply for API requests, holding the request it answers plus an error flag and message; the
 * request helpers set the flag and message when a reply is a fault.
 */
namespace ValbeZa.Tradier.Commands
{
    public class ApiResponse
        : IApiResponse
    {
        public IApiRequest Request { get; set; }

        public bool HasError { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Needed by the new() constraint in ApiRequestBase, which creates empty replies to carry
        /// errors.
        /// </summary>
        public ApiResponse()
        {
        }

        public ApiResponse(IApiRequest request, bool hasError, string errorMessage)
        {
            this.Request = request;
            this.HasError = hasError;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// A reply that failed with the given message.
        /// </summary>
        public ApiResponse(IApiRequest request, string errorMessage)
            : this(request, errorMessage != null, errorMessage)
        {
        }

        /// <summary>
        /// Leaves HasError false and ErrorMessage null.
        /// </summary>
        public ApiResponse(IApiRequest request)
        {
            this.Request = request;
        }
    }
}
