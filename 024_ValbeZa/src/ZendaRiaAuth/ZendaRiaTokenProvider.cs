/*
 * Token provider built on a plugin host. It offers token-description and account lookups, each
 * with an optional force flag, plus a refresh check that always returns true and a reset method.
 */
using System;
using System.Threading.Tasks;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins.ZendaRia;
using Mn8VcXHA2FI5fkiIXx;
using PBltggYPhdjHJk3QH77;
using PluginHost;
using wyJ6jm7LFtugc2jRs2;

namespace ZendaRiaAuth
{
    internal sealed class ZendaRiaTokenProvider : TokenProviderBase
    {
        private readonly IPluginHost _manager;
        private SessionToken _cachedToken;
        private object _lock;
        private SingleTaskExecutePattern<AccountInfo> _accountTask;
        private DateTime _lastRun;
        private readonly TimeSpan _minSecondsBetweenRuns;

        /// <summary>
        /// Only the host is set here, so the lock, cached token, account task and last-run time
        /// keep their default values.
        /// </summary>
        public ZendaRiaTokenProvider(IPluginHost manager)
        {
            _manager = manager;
        }

        public bool CanRefresh()
        {
            return true;
        }

        public Task<ZendaRiaTokenDescription> GetTokenDescriptionAsync(bool force = false)
        {
            return null;
        }

        public Task<AccountInfo> GetAccountAsync(bool force = false)
        {
            return null;
        }

        public void Reset()
        {
        }
    }
}
