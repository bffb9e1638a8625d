/*
 * Sorts each exception raised on the application domain's unhandled-exception event or the Windows
 * Forms thread-exception event into one of three kinds. Init subscribes both events, and both
 * funnel into CoreEventHandler. An exception on a fixed list of known failures is only logged. One
 * blamed on a personal plug-in is logged and shown as a warning. Anything else is logged and shown
 * as an error. Plug-in blame comes from where the throwing code's assembly was loaded, from load
 * and binding exception types, or from a cross-thread control access with a plug-in frame on the
 * stack.
 */
using System;
using System.Runtime;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using ValbeZa.Plugins;
using System.Data.SqlServerCe;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Runtime.CompilerServices;
using System.Linq;

namespace ValbeZa.Core
{
    /* ###########################################################
     * ## VERY IMPORTANT ##
     *
     * All code should be in NoInlining methods to catch type load exceptions.
     * Because when application start_up code invoked, all referenced assemblies
     * should be found and loaded
     *
     * You will get plugin version error if you use static void Main(){AppDomain.CurrentDomain.AssemblyResolve += ...}
     * if you remove [NoInlining] attribute
     *
     * ###########################################################
     */
    sealed class CoreUnhandledExceptionHandler
    {
        /// <summary>
        /// Supplies the log, the command-line switches and the user directory used to classify and
        /// report exceptions.
        /// </summary>
        private readonly ICore core;

        /// <summary>
        /// Returns true for a fixed set of known failures, matched by exception type,
        /// inner-exception chain, source name and stack-trace text. The first matching rule wins,
        /// and anything else yields false. Matches on the stack text depend on the exact frame
        /// format, including the three leading spaces and the full parameter lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIgnoredException(Exception ex)
        {
            // EntityFramework is corrupted
            if (IsExceptionOfType(ex.InnerException, "System.Data.Entity.Core.Objects.EntityCommandExecutionException") &&
                    ex.InnerException.InnerException is SqlCeException &&
                    IsExceptionOfType(ex.InnerException.InnerException.InnerException, "System.Data.Entity.Core.EntityCommandExecutionException") && // more strict to filter out user exceptions
                    ex.InnerException.InnerException.InnerException.InnerException is NullReferenceException &&
                    ex.InnerException.InnerException.InnerException.StackTrace.StartsWith("   at System.Data.Mapping.ViewGeneration.QueryRewriting.DomainConstraint`1.GenerateDomain[TKey](Func`2 keyGenerator)")
                )
            {
                // Reached only when the chain has at least four inner levels, in exactly the order
                // tested. IsExceptionOfType returns false for a missing level, so a shorter chain
                // falls through to the next rule.
                return true;
            }

            // Database is busy
            if (ex.StackTrace.Contains("at ValbeZa.API.TimeFrameUtil.BackupDBAndSave"))
            {
                // Any exception whose stack passes through the database backup-and-save routine is
                // ignored, whatever its type.
                return true;
            }

            // TimeZoneNotFoundException fix; try to fix else this exception is ignored
            if (ex is TimeZoneNotFoundException && ex.StackTrace.StartsWith("   at System.TimeZoneInfo.TryGetTimeZoneByFileName(String id, TimeZoneInfo& value, Exception& e)"))
            {
                return true;
            }

            // hardware, software, network related
            if (ex is SocketException || ex.InnerException is SocketException || ex is WebException || ex.InnerException is WebException)
            {
                // Checks the exception and its direct inner exception only, so a socket or web
                // failure nested deeper is not matched here.
                return true;
            }

            // Wider than the earlier time-zone rule: an exception of any type whose stack mentions
            // the time-zone file lookup anywhere is ignored.
            if (ex.StackTrace.Contains("at System.TimeZoneInfo.TryGetTimeZoneByFileName"))
            {
                return true;
            }

            // Ignore ValbeZa plugin loader errors
            if (ex.InnerException is SecurityException &&
                ex.InnerException.Source == "ValbeZa.Plugins.Host" &&
                            ex.InnerException.StackTrace.StartsWith("   at ValbeZa.Plugins.Host.ValbeZaDomain..ctor"))
            {
                // Security failures raised while constructing the plug-in host's domain are
                // ignored, identified by source name and first stack frame.
                return true;
            }

            // A null reference raised in the chart library's point-selection handler is ignored,
            // identified by its source assembly name and the exact first frame.
            if (ex is NullReferenceException && ex.Source == "Nevron.Data.Chart.v16.0" &&
                ex.StackTrace.
                    StartsWith("   at Nevron.Data.Chart.NCategoryPointStyle.OnSelection(NMouseEventArgs canvasArgs, NMouseEventArgs nodeArgs, GE_SELECTION gsType, Object key, Object context, Boolean fNeedsUpdate, Boolean [] pResult)"))
            {
                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsExceptionOfType(Exception ex, string typeName)
        {
            // Compares full type names, which needs no compile-time reference to the type. A null
            // exception never matches.
            return ex != null && ex.GetType().FullName == typeName;
        }

        /// <summary>
        /// Only stores the core; nothing is subscribed until Init runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CoreUnhandledExceptionHandler(ICore core)
        {
            this.core = core;
        }

        /// <summary>
        /// Call once. A second call adds each handler again, so each exception would be handled
        /// twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            AppDomain.CurrentDomain.UnhandledException += MyHandler;
            // Catches exceptions escaping Windows Forms message loops; these are reported as not
            // ending the process.
            Application.ThreadException += ThreadException;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsUnexpectedException(Exception ex)
        {
            // Uses the same two tests, in the same order, that CoreEventHandler uses to pick the
            // error dialog.
            return !IsIgnoredException(ex) && !IsUserException(ex);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            // ExceptionObject can be a thrown object that is not an Exception; such objects are
            // skipped.
            var ex = args.ExceptionObject as Exception;
            if (ex != null)
                CoreEventHandler(ex, args.IsTerminating);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            CoreEventHandler(e.Exception, false);
        }

        /// <summary>
        /// Checks run in order and stop at the first hit. IsPluginLoadError also covers missing
        /// members and types anywhere in the inner chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsUserException(Exception ex)
        {
            // Thrown by a personal plug-in or by loading one: the plug-in's fault, not the core's.
            return IsPluginException(ex) || IsPluginLoadError(ex) || IsExceptionCausedByPluginDueToCrossedThreadJob(ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPluginException(Exception ex)
        {
            // Looks at the method that threw. If its assembly was loaded from a file under the
            // personal plug-ins directory, the plug-in is blamed. A missing target site, a dynamic
            // assembly, an assembly without a location, or a core without a user directory never
            // match. The prefix test ignores case: with the directory at D:\Data\Plugins, an
            // assembly at d:\data\plugins\My.dll counts.
            var assembly = ex.TargetSite?.DeclaringType?.Assembly;
            return assembly != null && !assembly.IsDynamic && !string.IsNullOrEmpty(assembly.Location) && core.GetUserDirectory() != null &&
                   assembly.Location.StartsWith(System.IO.Path.GetFullPath(Core.PersonalPluginsDirectory), StringComparison.OrdinalIgnoreCase);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CoreEventHandler(object sender, bool ret)
        {
            // sender is the exception; ret tells that the runtime ends the process after it.
            var ex = (Exception)sender;
            // Order matters: an exception on the ignore list is only logged, even if a plug-in
            // threw it.
            if (IsIgnoredException(ex))
                core.Log?.InfoException("Core", "Ignored exception", ex);
            else if (IsUserException(ex))
                HandleUserException(ex);
            else
                HandleUnexpectedException(ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleUnexpectedException(Exception ex)
        {
            // Logged with full details, then the whole exception text is shown as an error unless
            // the no-errors switch is set.
            core.Log?.InfoException("Core", "Unexpected exception", ex);
            if (!core.CommandLineArgs.NoErrors)
                MessageBox.Show(ex.ToString(), InstallationHelper.ValbeZaName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleUserException(Exception ex)
        {
            // The two messages differ only in their prefix. Both carry the exception's own
            // message, and the full exception goes to the log.
            var message = IsPluginNeedsRecompilation(ex)
                ? "A plug-in was built against another version of the program and needs to be recompiled: " + ex.Message
                : "A plug-in failed: " + ex.Message;
            core.Log?.InfoException("Core", message, ex);
            // Shown as a modal warning, which blocks the handling thread until it is dismissed.
            if (!core.CommandLineArgs.NoErrors)
                MessageBox.Show(message, InstallationHelper.ValbeZaName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPluginNeedsRecompilation(Exception ex)
        {
            return IsPluginAPIChanged(ex);
        }

        /// <summary>
        /// Walks the inner-exception chain recursively. For example, a TargetInvocationException
        /// wrapping a MissingMethodException yields true, since MissingMethodException derives from
        /// MissingMemberException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPluginAPIChanged(Exception ex)
        {
            // The plug-in calls members or types the program no longer has.
            return ex is MissingMemberException || ex is TypeLoadException || ex.InnerException != null && IsPluginAPIChanged(ex.InnerException);
        }

        /// <summary>
        /// Only an InvalidOperationException whose stack text passes through reading a control's
        /// handle qualifies. Any frame from an assembly under the personal plug-ins directory then
        /// blames the plug-in. Being static, it reaches the user directory through Core.Singleton.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsExceptionCausedByPluginDueToCrossedThreadJob(Exception ex)
        {
            // A control touched from a plug-in's worker thread.
            if (!(ex is InvalidOperationException) || ex.StackTrace == null || !ex.StackTrace.Contains("System.Windows.Forms.Control.get_Handle") ||
                Core.Singleton?.GetUserDirectory() == null)
                return false;

            var plugins = System.IO.Path.GetFullPath(Core.PersonalPluginsDirectory);
            // GetFrames may return null; comparing with true turns that into false.
            return new StackTrace(ex).GetFrames()?.Any(frame =>
            {
                var assembly = frame.GetMethod()?.DeclaringType?.Assembly;
                // Dynamic assemblies are rejected before Location is read, since they have no file
                // location.
                return assembly != null && !assembly.IsDynamic && assembly.Location.StartsWith(plugins, StringComparison.OrdinalIgnoreCase);
            }) == true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPluginLoadError(Exception ex)
        {
            // Treats reflection type-load, bad-image, file-load and composition failures, plus API
            // changes anywhere in the inner chain, as plug-in load errors, whichever code threw
            // them.
            return ex is System.Reflection.ReflectionTypeLoadException || ex is BadImageFormatException || ex is System.IO.FileLoadException ||
                   ex is System.ComponentModel.Composition.CompositionException || IsPluginAPIChanged(ex);
        }


    }
}
