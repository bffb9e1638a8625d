/*
 * An abstract plugin base creates datafeeds and their connection-parameter editors. Subclasses
 * must implement both factory methods and may override the capability flags, whose defaults are
 * available, not a broker, not a datafeed provider and no disclaimer. Every logging helper goes
 * through Core?.Log, so it does nothing when Core or Log is null.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    public abstract class DatafeedManagerBase : PluginBaseImpl, IDatafeedManager, IPlugin
    {
        protected DatafeedManagerBase()
        {
        }

        public abstract IDatafeed CreateDatafeed(AccountConnection accountConnection);
        public abstract IDatafeedConnectParamsControl CreateConnectParamsControl();
        public virtual bool IsAvailable => true;
        public virtual bool IsBroker => false;
        public virtual bool IsDatafeedProvider => false;
        /// <summary>
        /// Whether a disclaimer is shown before connecting; adapters that need one override it.
        /// </summary>
        public virtual bool NeedShowDisclaimer => false;
        public virtual IInstrumentsFilter DefaultInstrumentFilter => null;
        /// <summary>
        /// This defaults to Id unless a subclass overrides it.
        /// </summary>
        public virtual Guid MappingsId => Id;
        public virtual string LogSource => null;
        public ValbeZaSettings GetConfigurationSection() => default(ValbeZaSettings);

        /// <summary>
        /// The source tag is LogSource when it is non-null and Name otherwise. For example, a null
        /// LogSource with Name "Feed" tags entries "Feed".
        /// </summary>
        private string Source => LogSource ?? Name;

        /// <summary>
        /// Alert through LogError differ only in the InfoLogLevel they pass.
        /// </summary>
        public void Alert(string message, params object[] args) { Core?.Log?.Info(InfoLogLevel.Alert, Source, message, args); }
        public void Message(string message, params object[] args) { Core?.Log?.Info(InfoLogLevel.Message, Source, message, args); }
        public void LogInfo(string message, params object[] args) { Core?.Log?.Info(InfoLogLevel.Info, Source, message, args); }
        public void LogWarning(string message, params object[] args) { Core?.Log?.Info(InfoLogLevel.Warning, Source, message, args); }
        public void LogError(string message, params object[] args) { Core?.Log?.Info(InfoLogLevel.Error, Source, message, args); }
        public void LogException(Exception ex) { Core?.Log?.InfoException(Source, ex); }
        /// <summary>
        /// Only the caller's text and ex.Message are logged, as "message: exception message" at
        /// Error level. Because ?. skips argument evaluation, ex.Message is read only when a log
        /// exists.
        /// </summary>
        public void LogException(string message, Exception ex) { Core?.Log?.Info(InfoLogLevel.Error, Source, "{0}: {1}", message, ex.Message); }
        public void LogException(Exception ex, string traceSource) { Core?.Log?.InfoException(Source, ex, traceSource); }
        /// <summary>
        /// Only the level-taking Trace overload passes Source. Trace(ex) uses the exception's
        /// message as its text.
        /// </summary>
        public void Trace(Exception ex) { Core?.Log?.Trace(ex.Message, ex); }
        public void Trace(string message, Exception ex) { Core?.Log?.Trace(message, ex); }
        public void Trace(string message, params object[] args) { Core?.Log?.Trace(message, args); }
        public void Trace(InfoLogLevel logLevel, string message, params object[] args) { Core?.Log?.Trace(logLevel, Source, message, args); }
    }
}
