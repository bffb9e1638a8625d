/*
 * Authentication contract for a RestSharp-based client: reports authenticated status, handles
 * response errors with a first-try flag, produces tokens or authenticators with an optional force
 * flag, and resets its state.
 */
using System.Threading.Tasks;
using RestSharp;

namespace ValbeZa.Helper.RestClient
{
    public interface IAuthenticationProvider
    {
        bool IsAuthentificated { get; }

        Task<bool> HandleResposeErrorAsync<TResponse>(RestSharp.IRestResponse<TResponse> response, bool isFirstTry) where TResponse : class, IRestResponse;
        Task<string> GenerateAuthenticationTokenAsync(bool force = false);
        Task<IAuthenticator> GenerateRestAuthenticatorAsync(bool force = false);
        void Reset();
    }
}
