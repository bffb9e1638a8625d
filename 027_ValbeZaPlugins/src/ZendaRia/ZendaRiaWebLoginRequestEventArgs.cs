using System;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Login request
    /// </summary>
    public class ZendaRiaWebLoginRequestEventArgs : EventArgs
    {
        /// <summary>
        /// Login data
        /// </summary>
        public YardsLoginData LoginData { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaWebLoginRequestEventArgs(TaskCompletionSource<TokenDesc> waiter, YardsLoginData loginData = null)
        {
            // The handler is expected to complete Waiter with the token; the raiser awaits its
            // Task.
            Waiter = waiter;
            // LoginData may be null when no credentials are supplied.
            LoginData = loginData;
        }

        /// <summary>
        /// Returned description
        /// </summary>
        public struct TokenDesc
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="token"></param>
            public TokenDesc(string token)
            {
                Token = token;
            }

            /// <summary>
            /// Token
            /// </summary>
            public string Token { get; }
        }

        /// <summary>
        /// Waiter for result
        /// </summary>
        public TaskCompletionSource<TokenDesc> Waiter { get; }
    }

    /// <summary>
    /// Join request
    /// </summary>
    public class ZendaRiaJoinRequestEventArgs : ZendaRiaWebLoginRequestEventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaJoinRequestEventArgs(TaskCompletionSource<TokenDesc> waiter, YardsJoinData joinData)
            : base(waiter, joinData)
        {
            // The same object is also passed to the base as LoginData, so both properties refer to
            // one instance.
            JoinData = joinData;
        }

        /// <summary>
        /// Join data
        /// </summary>
        public YardsJoinData JoinData { get; }
    }
}
