/*
 * Measures the average disk queue length of the logical drives that hold the core's data directory
 * and user directory. Init first resolves each directory to a drive instance name such as "C:",
 * then builds one LogicalDisk counter per drive. A failure at either step is logged and leaves the
 * "INVALID" marker or a null counter. When both directories lie on the same drive, the user
 * directory gets the marker, so only one counter targets that drive. The queue properties return
 * the counter's next value, or 0 after tracing a read error, and Dispose closes whichever counters
 * were created.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.IO;
using ValbeZa.Plugins;
using ValbeZa.Plugins.User;
using Microsoft.VisualBasic.Devices;

namespace ValbeZa.Core.EnvironmentDescription
{
    internal sealed class DriveUsageProvider :
        IInitable,
        IDisposable
    {
        private readonly ICore _core;
        /// <summary>
        /// Drive instance names like "C:", or "INVALID" when resolution failed or when the user
        /// drive duplicates the data drive.
        /// </summary>
        private string _dataDirectoryDriveName;
        private string _userDirectoryDriveName;
        private PerformanceCounter _dataDirectoryDriveQueueCounter;
        private PerformanceCounter _userDirectoryDriveQueueCounter;

        internal DriveUsageProvider( ICore core )
        {
            Contract.Requires( core != null );

            _core = core;
        }

        public void Init()
        {
            // Has to run before the counter names are built, because those names use these drive
            // names as instances.
            TryGetMachinesDirectoryDrives();

            var dataDirectoryCounterName = new PerformanceCounterName
            {
                CategoryName = "LogicalDisk",
                CounterName = "Avg. Disk Queue Length",
                InstanceName = _dataDirectoryDriveName
            };

            var commonCounterName = new PerformanceCounterName
            {
                CategoryName = "LogicalDisk",
                CounterName = "Avg. Disk Queue Length",
                InstanceName = _userDirectoryDriveName
            };

            // Only InvalidOperationException is handled here. Any other exception leaves Init and
            // is caught by EnvironmentDriveUsage, which then treats the provider as absent.
            try
            {
                _dataDirectoryDriveQueueCounter =
                    new PerformanceCounter(
                        dataDirectoryCounterName.CategoryName,
                        dataDirectoryCounterName.CounterName,
                        dataDirectoryCounterName.InstanceName );
            }
            catch ( InvalidOperationException ex )
            {
                _core.LogException( "Unable to create performance counter for disk queue on the drive that holds data directory", ex, ExceptionType.WarnUser );
            }

            try
            {
                _userDirectoryDriveQueueCounter =
                    new PerformanceCounter(
                        commonCounterName.CategoryName,
                        commonCounterName.CounterName,
                        commonCounterName.InstanceName );
            }
            catch ( InvalidOperationException ex )
            {
                _core.LogException( "Unable to create performance counter for disk queue on the drive that holds user directory", ex, ExceptionType.WarnUser );
            }
        }

        private void TryGetMachinesDirectoryDrives()
        {
            var kInvalidDriveName = "INVALID";

            bool successfullyGotDataDirectory = false;

            try
            {
                // For a data directory of C:\Data the root is "C:\", and trimming the backslash
                // gives "C:", which is the form LogicalDisk uses for its instance names.
                _dataDirectoryDriveName = Directory.GetDirectoryRoot( _core.GetDataDirectory() ).TrimEnd( '\\' );
                // Set only after the name is obtained, so the duplicate check below never compares
                // against the marker left by a failure.
                successfullyGotDataDirectory = true;
            }
            catch ( Exception ex )
            {
                _core.LogException( "Unable to obtain volume's name from data directory", ex, ExceptionType.WarnUser );
                _dataDirectoryDriveName = kInvalidDriveName;
            }

            try
            {
                _userDirectoryDriveName = Directory.GetDirectoryRoot( _core.GetUserDirectory() ).TrimEnd( '\\' );
            }
            catch ( Exception ex )
            {
                _core.LogException( "Unable to obtain volume's name from user directory", ex, ExceptionType.WarnUser );
                _userDirectoryDriveName = kInvalidDriveName;
            }

            // Example: if both directories sit on D:, both names come out as "D:", so the user
            // name becomes "INVALID" and only the data counter watches D:.
            if ( successfullyGotDataDirectory && _dataDirectoryDriveName == _userDirectoryDriveName )
            {
                _userDirectoryDriveName = kInvalidDriveName;
            }
        }

        public void Dispose()
        {
            if ( _dataDirectoryDriveQueueCounter != null )
            {
                _dataDirectoryDriveQueueCounter.Close();
            }

            if ( _userDirectoryDriveQueueCounter != null )
            {
                _userDirectoryDriveQueueCounter.Close();
            }
        }

        internal float DataDirectoryQueue
        {
            get
            {
                try
                {
                    // Each NextValue is computed against the sample left by the previous call on
                    // the same counter object. A null counter throws here and is reported as 0.
                    return _dataDirectoryDriveQueueCounter.NextValue();
                }
                catch ( Exception ex )
                {
                    Trace.TraceError( "Exception occurred while trying to read the total disk queue on the drive containin user directory - {0}", ex );
                    return 0f;
                }
            }
        }

        internal float UserDirectoryQueue
        {
            get
            {
                try
                {
                    return _userDirectoryDriveQueueCounter.NextValue();
                }
                catch ( Exception ex )
                {
                    Trace.TraceError( "Exception occurred while trying to read the total disk queue on the drive containing data directory - {0}", ex );
                    return 0f;
                }
            }
        }

        internal float AvgDiskQueue
        {
            get
            {
                try
                {
                    // Reads the same data-directory counter as DataDirectoryQueue, so reading both
                    // properties advances one shared sample.
                    return _dataDirectoryDriveQueueCounter.NextValue();
                }
                catch ( Exception ex )
                {
                    Trace.TraceError( "Exception occurred while trying to read the average disk queue on data directory drive - {0}", ex );
                    return 0f;
                }
            }
        }
    }
}
