/*
 * Exposes CPU usage figures to plugins by forwarding each property to a CpuUsageProvider that is
 * created and initialised only when a property is first read.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.User;
using System;
using ValbeZa.Plugins.ValbeZaEnvironment;
using IEnvironmentCpuUsage = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentCpuUsage;

namespace ValbeZa.Core.EnvironmentDescription
{
    /// <summary>
    /// Creates the CPU provider on first use; if creating or initialising it fails, Value is null
    /// and each property reads 0.
    /// </summary>
    internal sealed class EnvironmentCpuUsage :
        IEnvironmentCpuUsage, IDisposable
    {
        private readonly ICore _core;
        /// <summary>
        /// The factory never throws, so Lazy caches either a ready provider or null. Under the
        /// default thread-safety mode the factory runs once, even when several first reads happen
        /// at the same time.
        /// </summary>
        private readonly Lazy<CpuUsageProvider> _provider;

        public double MainThreadCpuUsage
        {
            get
            {
                return _provider.Value != null ? _provider.Value.MainThreadCpuUsage : 0d;
            }
        }

        public double TotalCpuUsage
        {
            get
            {
                return _provider.Value != null ? _provider.Value.TotalCpuUsage : 0d;
            }
        }

        public double TotalCpuUsageLong
        {
            get
            {
                return _provider.Value != null ? _provider.Value.TotalCpuUsageLong : 0d;
            }
        }

        public EnvironmentCpuUsage( ICore core )
        {
            _core = core;
            _provider = new Lazy<CpuUsageProvider>( TryGetCpuUsageProvider );
        }

        private CpuUsageProvider TryGetCpuUsageProvider()
        {
            try
            {
                var result = new CpuUsageProvider( _core );
                // Init runs inside the try, so any exception it lets through, beyond the counter
                // errors it handles itself, also yields null.
                result.Init();
                return result;
            }
            catch ( Exception ex )
            {
                _core.LogException( "Unable to get an instance of CpuUsageProvider", ex, ExceptionType.WarnUser );
                return null;
            }
        }

        public void Dispose()
        {
            // IsValueCreated is checked first so that disposing never creates a provider that was
            // never used.
            if ( _provider.IsValueCreated && _provider.Value != null )
            {
                _provider.Value.Dispose();
            }
        }
    }
}
