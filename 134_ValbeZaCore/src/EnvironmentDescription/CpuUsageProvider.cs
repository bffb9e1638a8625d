/*
 * Samples machine-wide CPU load and the private working set through two performance counters that
 * Init creates. Init must run before any reading. It captures the current process and builds both
 * counters. If creating a counter fails with InvalidOperationException or Win32Exception, the
 * failure is logged and that counter stays null; other exceptions reach the caller. TotalCpuUsage
 * takes one sample, while TotalCpuUsageLong takes two samples separated by a short sleep; both
 * turn any read failure into a trace entry and 0. Dispose closes whichever counters exist.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.Plugins.User;

namespace ValbeZa.Core.EnvironmentDescription
{
    internal sealed class CpuUsageProvider :
        IInitable,
        IDisposable
    {
        private readonly ICore _core;
        /// <summary>
        /// Pause in milliseconds between the two samples in TotalCpuUsageLong; the constructor
        /// fixes it at 25.
        /// </summary>
        private readonly int _kLeastAcceptableTimeoutMs;

        /// <summary>
        /// Current process, captured by Init; MainThreadCpuUsage treats a null here as proof that
        /// Init has not run.
        /// </summary>
        private Process _me;

        /// <summary>
        /// Null until Init creates it, and it stays null if creation fails, so every reader and
        /// Dispose has to cope with null.
        /// </summary>
        private PerformanceCounter _totalCpuUsageCounter;
        private PerformanceCounter _totalPrivateWorkingSetUsageCounter;

        internal CpuUsageProvider( ICore core )
        {
            _core = core;
            _kLeastAcceptableTimeoutMs = 25;
        }

        public void Init()
        {
            _me = Process.GetCurrentProcess();

            var totalCpuUsageCtrName = new PerformanceCounterName
            {
                CategoryName = "Processor",
                CounterName = "% Processor Time",
                InstanceName = "_Total"
            };

            var privateWorkingSetUsageCtrName = new PerformanceCounterName
            {
                CategoryName = "Process",
                CounterName = "Working Set - Private",
                InstanceName = "_Total"
            };

            // Each counter gets its own try block, so a failure on the first counter still lets
            // the second be created.
            try
            {
                _totalCpuUsageCounter =
                    new PerformanceCounter(
                        totalCpuUsageCtrName.CategoryName,
                        totalCpuUsageCtrName.CounterName,
                        totalCpuUsageCtrName.InstanceName );
            }
            catch ( InvalidOperationException ex )
            {
                _core.LogException( "Unable to create performance counter for total CPU usage", ex, ExceptionType.WarnUser );
            }
            catch ( Win32Exception ex )
            {
                _core.LogException( "Unable to create counter for total CPU usage", ex, ExceptionType.WarnUser );
            }

            try
            {
                _totalPrivateWorkingSetUsageCounter =
                    new PerformanceCounter(
                        privateWorkingSetUsageCtrName.CategoryName,
                        privateWorkingSetUsageCtrName.CounterName,
                        privateWorkingSetUsageCtrName.InstanceName );
            }
            catch ( InvalidOperationException ex )
            {
                _core.LogException( "Unable to create performance counter total for CPU usage", ex, ExceptionType.WarnUser );
            }
            catch ( Win32Exception ex )
            {
                _core.LogException( "Unable to create counter for total CPU usage", ex, ExceptionType.WarnUser );
            }
        }

        public void Dispose()
        {
            // The null checks cover counters whose creation failed in Init, or an Init that never
            // ran.
            if ( _totalCpuUsageCounter != null )
            {
                _totalCpuUsageCounter.Close();
            }

            if ( _totalPrivateWorkingSetUsageCounter != null )
            {
                _totalPrivateWorkingSetUsageCounter.Close();
            }
        }

        internal double MainThreadCpuUsage
        {
            get
            {
                // Reading before Init is a caller error and throws.
                if ( _me == null ) throw new InvalidOperationException();

                double result = 0d;

                return result;
            }
        }

        internal double TotalCpuUsage
        {
            get
            {
                try
                {
                    // % Processor Time is a rate counter: NextValue computes from the previous
                    // sample held by this counter object. The first read after creation therefore
                    // returns 0, and each later read covers the time since the read before it.
                    return _totalCpuUsageCounter.NextValue();
                }
                catch ( Exception ex )
                {
                    // A null counter, left by a failed creation in Init, surfaces here as an
                    // exception and is reported as 0 like any other read failure.
                    Trace.TraceError( "Exception occurred while trying to read the total CPU usage performance counter value - {0}", ex );
                    return 0d;
                }
            }
        }

        internal double TotalCpuUsageLong
        {
            get
            {
                // http://stackoverflow.com/questions/4718603/is-it-required-to-call-nextvalue-twice-on-a-windows-performance-counter-for-more

                try
                {
                    // This first read only primes the sample and its value is discarded. The sleep
                    // then puts at least 25 ms between the two samples, so the second read
                    // measures a real interval.
                    _totalCpuUsageCounter.NextValue();
                    Thread.Sleep( _kLeastAcceptableTimeoutMs );
                    // The _Total instance already averages over all processors, so the sample is
                    // returned as read.
                    return _totalCpuUsageCounter.NextValue();
                }
                catch ( Exception ex )
                {
                    Trace.TraceError( "Exception occurred while trying to read the total CPU usage performance counter value - {0}", ex );
                    return 0d;
                }
            }
        }

        private bool HasAtLeastMillisecondUsage( ProcessThread a )
        {
            Contract.Requires( a != null );

            return a.UserProcessorTime.TotalMilliseconds >= 1d;
        }
    }
}
