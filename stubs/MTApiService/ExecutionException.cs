// Part of the stand-in for the MetaTrader bridge's client library (see MtClient.cs): the error the bridge raises
// when the terminal answers a command with a refusal, carrying the terminal's error code.
using System.ServiceModel;

namespace MTApiService
{
    public class ExecutionException : CommunicationException
    {
        public ExecutionException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
