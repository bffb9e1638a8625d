/*
 * Exposes drive queue lengths to plugins by forwarding each property to a DriveUsageProvider that
 * is created and initialised on first read. If that fails, the provider is null and every property
 * returns 0.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.User;
using System;
using System.Diagnostics.Contracts;
using ValbeZa.Plugins.ValbeZaEnvironment;
using IEnvironmentDriveUsage = ValbeZa.Plugins.ValbeZaEnvironment.IEnvironmentDriveUsage;

namespace ValbeZa.Core.EnvironmentDescription
{
    internal sealed class EnvironmentDriveUsage :
        IEnvironmentDriveUsage, IDisposable
    {
        private readonly ICore _core;
        /// <summary>
        /// The factory catches every exception, so Lazy caches either the provider or null, never
        /// an exception.
        /// </summary>
        private readonly Lazy<DriveUsageProvider> _provider;

        public float DataDirectoryDriveQueue
        {
            get
            {
                // Declares a non-negative result, which the 0 fallback also satisfies.
                Contract.Ensures( Contract.Result<float>() >= 0f );
                return _provider.Value != null ? _provider.Value.DataDirectoryQueue : 0f;
            }
        }

        public float UserDirectoryDriveQueue
        {
            get
            {
                Contract.Ensures( Contract.Result<float>() >= 0f );
                return _provider.Value != null ? _provider.Value.UserDirectoryQueue : 0f;
            }
        }

        public float AvgDriveQueue
        {
            get
            {
                Contract.Ensures( Contract.Result<float>() >= 0f );
                // Reads the provider's AvgDiskQueue, which samples the drive that holds the data
                // directory.
                return _provider.Value != null ? _provider.Value.AvgDiskQueue : 0f;
            }
        }

        public EnvironmentDriveUsage( ICore core )
        {
            _core = core;
            _provider = new Lazy<DriveUsageProvider>( TryGetDriveUsageProvider );
        }

        private DriveUsageProvider TryGetDriveUsageProvider()
        {
            try
            {
                var result = new DriveUsageProvider( _core );
                result.Init();
                return result;
            }
            catch ( Exception ex )
            {
                // Logged through Core.Instance rather than the core passed to the constructor.
                Core.Instance.LogException( "Unable to get an instance of DriveUsageProvider", ex, ExceptionType.WarnUser );
                return null;
            }
        }

        public void Dispose()
        {
            // IsValueCreated is checked first so that disposing never creates a provider.
            if ( ( _provider.IsValueCreated ) && ( _provider.Value != null ) )
            {
                _provider.Value.Dispose();
            }
        }
    }
}
