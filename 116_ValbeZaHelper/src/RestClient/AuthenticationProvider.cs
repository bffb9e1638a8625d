using System;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;

namespace ValbeZa.Helper.RestClient
{
    /// <summary>
    /// REST API AuthenticationProvider
    /// </summary>
    public abstract class AuthenticationProvider : IAuthenticationProvider
    {
        /// <summary>
        /// Last login
        /// </summary>
        private DateTime _lastLogin = DateTime.Now.AddMinutes(-1);

        /// <summary>
        /// Authenticator
        /// </summary>
        private IAuthenticator _restAuthenticator;

        /// <summary>
        /// Task Completion source
        /// </summary>
        private TaskCompletionSource<IAuthenticator> _tcs;

        /// <summary>
        /// If not zero, than each call of GenerateAuthenticationTokenAsync store request time here and wait for respone limit exceeded
        /// </summary>
        protected TimeSpan LoginRequestDelay => TimeSpan.Zero;

        /// <summary>
        ///  Check is user logged in
        /// </summary>
        public bool IsAuthentificated => true;

        /// <summary>
        ///  Handles response error
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="response">Response</param>
        /// <param name="isFirstTry">Is first time try?</param>
        /// <returns></returns>
        public virtual Task<bool> HandleResposeErrorAsync<TResponse>(IRestResponse<TResponse> response, bool isFirstTry)
            where TResponse : class, IRestResponse
        {
            return Task.FromResult(false);
        }

        /// <summary>
        ///  Generates authentication token
        /// </summary>
        /// <param name="force">Force login?</param>
        /// <returns>Authentication token</returns>
        public virtual async Task<string> GenerateAuthenticationTokenAsync(bool force = false)
        {
            var authenticator = await GenerateRestAuthenticatorAsync(force);

            return authenticator.Token;
        }


        /// <summary>
        /// Generates rest  athenticator
        /// Uses  semaphore to prevents race condition
        /// If no other thread  is requesting login token, request it. Otherwise return  same task  to  wait for result
        /// </summary>
        /// <param name="force">Force login?</param>
        /// <returns>Rest athenticator</returns>
        public async Task<IAuthenticator> GenerateRestAuthenticatorAsync(bool force = false)
        {
            // Cached authenticator is reused unless a new login is forced; IsAuthentificated is
            // always true here, so a non-null cached value is returned on every unforced call.
            if (!(_restAuthenticator is null) && !force && this.IsAuthentificated)
            {
                return _restAuthenticator;
            }

            WaitForLoginRequestDelay();

            // A login already in flight is shared: later callers await the same task instead of
            // starting a second login. The check and the assignment below are done atomically, so
            // only one thread can pass it.
            var tcs = new TaskCompletionSource<IAuthenticator>();
            var existing = Interlocked.CompareExchange(ref _tcs, tcs, null);
            if (!(existing is null))
            {
                return await existing.Task;
            }

            return await GenerateRestAuthenticatorNAsync(force);
        }

        /// <summary>
        ///  Generates new rest authenticator
        /// </summary>
        /// <param name="force">Force?</param>
        /// <returns>Rest authenticator</returns>
        private async Task<IAuthenticator> GenerateRestAuthenticatorNAsync(bool force)
        {
            try
            {
                var token = await GetStoredTokenAsync();

                // A stored token is used unless a forced login is asked for; an empty or
                // whitespace token also triggers a real login.
                if (force || string.IsNullOrWhiteSpace(token))
                    token = await RequestLoginAsync();

                // An empty login result fails the call instead of caching an authenticator with a
                // blank header value.
                if (string.IsNullOrWhiteSpace(token)) throw new InvalidOperationException("Token is empty");

                var authenticator = await CreateAuthenticatorAsync(token);

                // The waiters are completed before the field is cached and _tcs is cleared, so
                // code resumed by SetResult may still see the old _restAuthenticator and a
                // non-null _tcs.
                _tcs?.TrySetResult(authenticator);
                _restAuthenticator = authenticator;
                _tcs = null;
                return authenticator;
            }
            catch (Exception ex)
            {
                // Waiters get the same exception as the caller; TrySetException is used because
                // Reset may already have completed or replaced _tcs.
                _tcs?.TrySetException(ex);
                _tcs = null;
                throw;
            }
        }

        /// <summary>
        ///  Waits until the login request delay since the last login has passed
        /// </summary>
        private void WaitForLoginRequestDelay()
        {
            if (LoginRequestDelay > TimeSpan.Zero) {
                // Remaining wait is the delay minus the time since the last login, e.g. a 10 s
                // delay with 4 s elapsed sleeps 6 s. LoginRequestDelay is zero here, so this block
                // never runs.
                var diff = LoginRequestDelay - (DateTime.Now - _lastLogin);
                if(diff > TimeSpan.Zero)
                    Thread.Sleep(diff);

                // The stamp is taken after sleeping, so the next attempt is spaced from this one
                // even if the login itself then fails.
                _lastLogin = DateTime.Now;
            }
        }

        /// <summary>
        ///  Reset fields
        /// </summary>
        public void Reset()
        {
            _restAuthenticator = null;
            // Pending waiters are released with a null authenticator rather than left hanging;
            // callers must expect null after a Reset.
            if (!_tcs?.Task.IsCompleted ?? false) _tcs.TrySetResult(null);
            _tcs = null;
        }

        /// <summary>
        ///  Request Login
        /// </summary>
        /// <returns>Login token</returns>
        protected abstract Task<string> RequestLoginAsync();

        /// <summary>
        ///  Gets stored token.
        /// </summary>
        /// <returns>token or null</returns>
        protected virtual Task<string> GetStoredTokenAsync()
        {
            return Task.FromResult<string>(null);
        }

        /// <summary>
        ///  Creates authenticator
        /// </summary>
        /// <param name="token">Token</param>
        /// <returns></returns>
        protected abstract Task<IAuthenticator> CreateAuthenticatorAsync(string token);
    }
}
