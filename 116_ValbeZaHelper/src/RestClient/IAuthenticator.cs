/*
 * Extends RestSharp's authenticator with an exposed token and authentication of raw HttpWebRequest
 * objects.
 */
namespace ValbeZa.Helper.RestClient
{
    public interface IAuthenticator : RestSharp.Authenticators.IAuthenticator
    {
        string Token { get; }
        void Authenticate(System.Net.HttpWebRequest request);
    }
}
