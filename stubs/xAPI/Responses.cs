// Stand-in for the xAPI wrapper's responses (075 XTB): a login answer, and the server's refusal
// {"status": false, "errorCode": ..., "errorDescr": ...} raised as an exception.
using System;

namespace xAPI.Responses
{
    public class LoginResponse
    {
        public bool? Status { get; set; }

        public string StreamSessionId { get; set; }
    }

    public class APIErrorResponse : Exception
    {
        public APIErrorResponse(string errorCode, string errorDescr)
            : base(errorCode + ": " + errorDescr)
        {
            ErrorCode = errorCode;
            ErrorDescr = errorDescr;
        }

        public string ErrorCode { get; }

        public string ErrorDescr { get; }
    }
}

namespace xAPI.Errors
{
    /// <summary>The server can't be reached or closed the connection.</summary>
    public class APICommunicationException : Exception
    {
        public APICommunicationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
