/*
 * Provides the shared base for plug-in units: status flags, a tag store, logging, alerts, e-mail
 * and sound helpers, and a dispose sequence. Services come from the current core instance through
 * ApiManager. When there is no manager, Core is null, CalculationManager falls back to a
 * do-nothing instance, and the alert, sound and trace-window calls have no effect. All display
 * text comes from the overridable GetDisplayName, which Caption, Infotip, DisplayName and ToString
 * read. Tags are kept in a dictionary and exposed as a TagInfo array, so XML serialization can
 * write and read them.
 */
using System;
using System.Linq;
using ValbeZa.Helper;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.Tasks;
using System.Net.Mail;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using System.Drawing;
using System.Collections.Generic;

namespace ValbeZa.API
{
    /// <summary>
    /// Base class for every loadable Plugin (new Indicators, Strategies etc.)
    /// </summary>
    [DefaultProperty("Caption")]
    public abstract partial class ApiBase : IApiBase, ICloneable, IDisposable
    {
        #region IApiBase Members

        [Browsable(false)]
        public bool IsBacktesting
        {
            get { return true; }
        }

        #region Backtesting

        /// <summary>
        /// Gets the backtesting.
        /// </summary>
        /// <value>The backtesting.</value>
        [Browsable(false)]
        public virtual IBacktestingInfo Backtesting
        {
            get { return null; }
        }

        #endregion

        #region Status

        [Browsable(false)]
        public virtual bool IsValid
        {
            get { return true; }
        }

        [Browsable(false)]
        public virtual bool IsReady
        {
            get { return true; }
        }

        /// <summary>
        /// SetError sets this to true, and nothing in this class sets it back to false.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsError { get; protected internal set; }

        public void SetError()
        {
            IsError = true;
        }

        #region StopOnError

        [Browsable(false)]
        [XmlIgnore]
        public bool StopOnError
        {
            get { return mStopOnError; }
            set { mStopOnError = value; }
        }

        #endregion
        #endregion

        #region IsStoped

        [Browsable(false)]
        [XmlIgnore]
        public bool IsStoped
        {
            // Reads false while the unit is initializing, even after a stop was requested, because
            // IsInInit masks mStop. In this class only Dispose sets mStop.
            get { return mStop && !IsInInit; }
        }
        #endregion

        #region MainThreadSynchronizer

        /// <summary>
        /// Synchronizer to the main thread. Cross thread invoking is required if plugins access the GUI. 
        /// This holds the GUI context.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        protected ISynchronizeInvoke MainThreadSynchronizer
        {
            get
            {
                // try to find at the root 
                var root = this.Root as ApiBase;
                // Root is this by default, so the root itself yields null. A unit whose overridden
                // Root points to another ApiBase asks that unit, and the recursion ends at a unit
                // that is its own root.
                return this != root ? root.MainThreadSynchronizer : null;
            }
        }

        #endregion

        #region ApiManager

        [XmlIgnore]
        [Browsable(false)]
        protected virtual ApiManager ApiManager
        {
            get
            {
                // Resolved again on every read from the current core instance. It is null when
                // there is no current core, or when the core's manager is not an ApiManager.
                return ValbeZa.Plugins.CoreInstanse.Current?.ApiManager as ApiManager;
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public ValbeZa.Plugins.ICore Core
        {
            get { return ApiManager != null ? ApiManager.Core : null; }
        }


        #endregion

        #region CalculationManager

        [XmlIgnore]
        [Browsable(false)]
        public virtual IApiCalculationManager CalculationManager
        {
            get
            {
                // Copied to a local because ApiManager is virtual and resolves again on each
                // access.
                ApiManager apiManager = ApiManager;

                return apiManager != null ? apiManager.CalculationManager : EmptyCalculationManager.Instance;
            }
        }

        /// <summary>
        /// Do-nothing manager returned when no ApiManager is available, so callers can call
        /// UpdateRequest without a null check. A single shared instance serves every unit.
        /// </summary>
        private sealed class EmptyCalculationManager : IApiCalculationManager
        {
            internal static readonly EmptyCalculationManager Instance = new EmptyCalculationManager();

            public void UpdateRequest(IApiBase apiBase)
            {
            }
        }

        #endregion

        #region Initialization

        #region IsInInit

        /// <summary>
        /// Marks whther a api is currently in initialization process
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool IsInInit { get; protected internal set; }

        #endregion

        #region IsInitted
        ///<summary>
        ///Marks whether a this instance was initialized
        ///</summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool IsInitted
        {
            get { return mInitted; }
        }
		#endregion

        #endregion

        /// <summary>
        /// Returns local wall-clock time. Being virtual, it lets a derived unit supply its own
        /// clock.
        /// </summary>
        public virtual DateTime Now()
        {
            return DateTime.Now;
        }

        #region Caption

        [Browsable(true)]
        [XmlAttribute]
        [DescriptionLocalizedAttribute("Str_API_Caption_Description", typeof(Resources))]
        [DisplayNameLocalizedAttribute("Str_API_Caption_DisplayName", typeof(Resources))]
        [CategoryGeneral]
        public string Caption
        {
            get
            {
                // A stored "  RSI  " reads back as "RSI". A null, empty or whitespace value falls
                // back to the general display name, which is "" unless GetDisplayName is
                // overridden. Because the property is an XmlAttribute, serialization writes this
                // computed value, not the raw field.
                return !string.IsNullOrWhiteSpace(mCaption)
                            ? mCaption.Trim()
                            : GetDisplayName(DisplayNameContext.General);
            }
            set
            {
                mCaption = value;
            }
        }
        #endregion

        #region Infotip

        [Browsable(false)]
        public virtual string Infotip
        {
            get { return GetDisplayName(DisplayNameContext.List); }
        }

        #endregion

        #region IDisposable

        #region Disposed

        [XmlIgnore]
        [Browsable(false)]
        public bool Disposed
        {
            get { return mIsDisposed; }
        }

        #endregion

        [Browsable(false)]
        [XmlIgnore]
        public virtual bool IsReady2StartUp
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Name

        [Browsable(false)]
        [XmlIgnore]
        public string Name
        {
            // Always the short type name. UniqueName below starts out the same, but can be
            // overridden.
            get { return GetType().Name; }
        }

        

        [Browsable(false)]
        [XmlIgnore]
        public virtual string UniqueName
        {
            get { return GetType().Name; }
        }

        

        #region DisplayName
        [XmlIgnore]
        [Browsable(false)]
        public virtual string DisplayName
        {
            get { return GetDisplayName(DisplayNameContext.General); }
        }

        /// <summary>
        /// Returns "" for every context, so DisplayName, Infotip, ToString and a blank Caption all
        /// produce "" until a derived class overrides this.
        /// </summary>
        public virtual string GetDisplayName(DisplayNameContext context)
        {
            return "";
        }

        #endregion

        #endregion

        #region IsEditorAvailable / IsEditorActive

        /// <summary>
        /// Returns whether this plug-in object has a custom editor available. 
        /// If false, the PropertyGrid editor will be used in all cases.
        /// </summary>        
        [XmlIgnore]
        [Browsable(false)]
        public virtual bool IsEditorAvailable
        {
            get { return false; }
        }

        #endregion

        #region Section [Cloning / Root]

        #region IsRoot
        protected virtual bool IsRoot
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Root
        protected virtual IApiBase Root
        {
            get
            {
                return this;
            }
        }
        #endregion

        #endregion

        [Browsable(false)]
        [XmlIgnore]
        public AlroniaCancellationToken CancellationToken { get; internal set; }

        #region Obsolete

        [XmlIgnore]
        [Browsable(false)]
        public virtual bool Obsolete { get { return false; } }

        #endregion

        #region [Overridables]

        protected virtual void OnInit()
        {
        }

        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// Call any necessary license validation from this method.
        /// </summary>
        protected virtual void CheckLicense()
        {

        }

        protected virtual void OnStop()
        {
        }
        
        protected internal virtual void OnBeforeInitInternal()
        {
        }

        protected internal virtual void OnAfterInitInternal()
        {			
        }
        

        protected virtual void OnAlert(IAlert alert)
        {
        }
        
        protected virtual void OnDispose()
        {
        }

        protected virtual bool OnPropertiesEditorPropertyChanged(PropertyValueChangedEventArgs args)
        {
            return false;
        }

        /// <summary>
        /// Public entry point for the properties editor. It returns whatever the override reports,
        /// and the base class reports false.
        /// </summary>
        public bool ProcessPropertiesEditorPropertyChanged(PropertyValueChangedEventArgs args)
        {
            bool result = OnPropertiesEditorPropertyChanged(args);

            return result;
        }

        public string GetTag(string key)
        {
            // Goes through Tags, which builds a fresh TagInfo array on each call, so the lookup is
            // a linear scan. A missing key returns null.
            return this.Tags.Where(x => x.Key == key).Select(x => x.Value).FirstOrDefault();
        }

        public void SetTag(string key, string tag)
        {
            // A null key is ignored, because Dictionary rejects null keys. An existing key is
            // overwritten.
            if (key != null)
                mTags[key] = tag;
        }

        public bool RemoveTag(string key)
        {
            // Returns false for a null key and for a key that is not stored.
            return key != null && mTags.Remove(key);
        }

        public bool IsTagExists(string key)
        {
            // A null key yields false, since no stored key is ever null.
            return this.Tags.Any(x => x.Key == key);
        }

        /// <summary>
        /// The getter returns a snapshot, so changing the array does not change the store. The
        /// setter merges: entries are added or overwritten, and keys missing from the array stay.
        /// Within the array the last duplicate key wins. The value and each Key must be non-null.
        /// </summary>
        [Clonable(AllowAutoClone = false)]
        [XmlArray()]
        [Browsable(false)]
        public TagInfo[] Tags
        {
            get { return mTags.Select(t => new TagInfo { Key = t.Key, Value = t.Value }).ToArray(); }
            set { foreach (var item in value) { mTags[item.Key] = item.Value; } }
        }
        #endregion

        #region SetUp
        /// <summary>
        /// The unit is set up: IsInitted.
        /// </summary>
        public virtual void SetUp()
        {
            // Only sets the flag that IsInitted reports.
            mInitted = true;
        }
        #endregion
        
        #region Configure UI / User edit

        /// <summary>
        /// Opens the UI editor for this plug-in object.
        /// This method is always called from the main thread.
        /// </summary>
        /// <param name="parent"></param>
        public void ShowEditor(IWin32Window parent)
        {
            // Hands off to ShowEditorCore, which does nothing in the base class.
            ShowEditorCore(parent);
        }

        protected virtual void ShowEditorCore(IWin32Window parent)
        {
        }
        
        #endregion

        /// <summary>
        /// ShowAlert runs first, with the alert's Parameter as the message plus its Sound, and
        /// OnAlert runs second. If ShowAlert throws, OnAlert is skipped. Exceptions from either are
        /// logged at error level under the type name and are not rethrown.
        /// </summary>
        public void ProcessAlert(IAlert alert)
        {
            // Inactive alerts are skipped, and so is a null alert.
            if (alert != null && alert.IsActive)
            {
                try
                {
                    ShowAlert(alert.Parameter, alert.Sound);
                   
                    OnAlert(alert);
                }
                catch (Exception ex)
                {
                    // do catch exceptions from UI thread as user hanled exceptions
                    LogUserUnhandledException(ex, "OnAlert");
                }
            }
        }

		#region Exception handling

		/// <summary>
		/// Uses the short type name as the log category.
		/// </summary>
		protected internal void LogUserUnhandledException(Exception ex, string methodName)
        {
            LogUserUnhandledException(ex, methodName, GetType().Name);
        }

        protected void LogUserUnhandledException(Exception ex, string methodName, string logSource)
        {
            // The logged text is ex.ToString() alone, at error level, with logSource as the
            // category.
            Log(ex.ToString(), logSource, InfoLogLevel.Error);

        }

        protected void LogException(Exception ex)
        {
            LogUserUnhandledException(ex, "LogException");
        }

        protected void LogExceptionOnce(Exception ex)
        {
            // Deduplicates by exception type name. A second exception of the same type is not
            // logged, even if its message differs. The set belongs to this instance and nothing
            // here clears it.
            if (!mExceptionsLogged.Contains(ex.GetType().ToString()))
            {
                LogException(ex);
                mExceptionsLogged.Add(ex.GetType().ToString());
            }
        }

        private static bool LogInDetail(Exception ex)
        {
            return true;
        }

        #endregion

        #region Email

        public bool SendEmail(string from, string to, string subject, string text)
        {
            // The empty cc is skipped by the IsNullOrEmpty check in the overload called here.
            return SendEmail(from, to, "", subject, text);
        }

        public bool SendEmail(string from, string to, string subject, string text, IEnumerable<Attachment> attachments)
        {
            return SendEmail(from, to, "", subject, text, attachments);
        }

        /// <summary>
        /// Constructing MailAddress throws on a null, empty or malformed from or to address. The cc
        /// string goes to MailAddressCollection.Add(string), which accepts a comma-separated list.
        /// </summary>
        public bool SendEmail(string from, string to, string cc, string subject, string body)
        {
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(from);
            msg.To.Add(new MailAddress(to));
            if (!string.IsNullOrEmpty(cc))
                msg.CC.Add(cc);
            msg.Subject = subject;
            msg.Body = body;
            msg.Priority = MailPriority.Normal;

            return SendEmailMessage(msg);
        }

        public bool SendEmail(string from, string to, string cc, string subject, string body, IEnumerable<Attachment> attachments)
        {
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(from);
            msg.To.Add(new MailAddress(to));
            
            // A null attachments sequence adds nothing. Attachments are added before cc here,
            // which does not change the message.
            if (attachments != null)
                foreach (Attachment a in attachments)
                    msg.Attachments.Add(a);

            if (!string.IsNullOrEmpty(cc))
                msg.CC.Add(cc);
            msg.Subject = subject;
            msg.Body = body;
            msg.Priority = MailPriority.Normal;

            return SendEmailMessage(msg);
        }

        public bool SendEmail(string from, IEnumerable<string> to, string subject, string body)
        {
            // A null cc is skipped by the list overload.
            return SendEmail(from, to, null, subject, body);
        }

        public bool SendEmail(string from, IEnumerable<string> to, string subject, string body, IEnumerable<Attachment> attachments)
        {
            return SendEmail(from, to, null, subject, body, attachments);
        }

        public bool SendEmail(string from, IEnumerable<string> to, IEnumerable<string> cc, string subject, string body)
        {
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(from);
            msg.Subject = subject;
            msg.Body = body;
            msg.Priority = MailPriority.Normal;

            // A null to leaves the message with no To recipients, and it is still passed on. Each
            // entry becomes one MailAddress, unlike the string cc overloads.
            if (to != null)
            {
                foreach (string t in to)
                    msg.To.Add(new MailAddress(t));
            }

            if (cc != null)
            {
                foreach (string c in cc)
                    msg.CC.Add(new MailAddress(c));
            }
           
            return SendEmailMessage(msg);
        }

        public bool SendEmail(string from, IEnumerable<string> to, IEnumerable<string> cc, string subject, string body, IEnumerable<Attachment> attachments)
        {
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(from);
            msg.Subject = subject;
            msg.Body = body;
            msg.Priority = MailPriority.Normal;

            if (to != null)
            {
                foreach (string t in to)
                    msg.To.Add(new MailAddress(t));
            }

            if (cc != null)
            {
                foreach (string c in cc)
                    msg.CC.Add(new MailAddress(c));
            }

            if (attachments != null)
            {
                foreach (Attachment a in attachments)
                    msg.Attachments.Add(a);
            }

            return SendEmailMessage(msg);
        }
        #endregion

	    #region Sound

        /// <summary>
        /// Plays the sound through the program's sounds manager.
        /// </summary>
        public virtual void PlaySound(string fileName)
        {
            // A null or empty file name plays nothing, and so does a missing core or sounds
            // manager.
            if (!string.IsNullOrEmpty(fileName))
                Core?.SoundsManager?.PlaySound(fileName);
        }
        #endregion

        #region API - Alert functions

        /// <summary>
        /// Raises the script's alert through the program's alert manager (which shows it among the alerts of the
        /// log) and plays its sound.
        /// </summary>
        public void ShowAlert(string message, string soundLocation)
        {
            // Passes showMessageBox as false.
            ShowAlert(message, false, soundLocation);
        }

        [Obsolete("Use 'public void ShowAlert(string message, string soundLocation)' method. Behavior of this method the same.")]
        public void ShowAlert(string id, AlertPriority priority, string message, string soundLocation, int rearmSeconds, Color backColor, Color foreColor)
        {
            // Only the message and the sound location are used. The other arguments have no
            // effect.
            ShowAlert(message, soundLocation);
        }

        /// <summary>
        /// As ShowAlert(message, soundLocation); with showMessageBox the message also stands in a message box, shown
        /// on the program's GUI thread.
        /// </summary>
        public void ShowAlert(string message, bool showMessageBox, string soundLocation)
        {
            // Core is read once because each read resolves ApiManager again. Without a core,
            // neither the alert nor the sound happens. The sound still plays when AlertManager is
            // null.
            var core = Core;
            if (core == null)
                return;
            core.AlertManager?.ShowAlert(new ScriptAlert(message, soundLocation, showMessageBox), message);
            PlaySound(soundLocation);
        }

        /// <summary>
        /// The alert a script raises with ShowAlert: its message and sound, fired when raised.
        /// </summary>
        private sealed class ScriptAlert : IAlert
        {
            /// <summary>
            /// IsSoundEnabled is true only for a non-empty sound. LastTriggerTime is captured at
            /// construction and also serves as EventDateTime.
            /// </summary>
            public ScriptAlert(string message, string sound, bool showPopup)
            {
                Parameter = message;
                Sound = sound;
                Is2ShowPopup = showPopup;
                IsSoundEnabled = !string.IsNullOrEmpty(sound);
                LastTriggerTime = DateTime.Now;
            }

            /// <summary>
            /// Every script alert reports the same Id, 0.
            /// </summary>
            public int Id { get { return 0; } }
            /// <summary>
            /// Starts active. DeleteAlert turns it off, after which ProcessAlert skips the alert.
            /// </summary>
            public bool IsActive { get; private set; } = true;
            public bool Is2SendEMail { get { return false; } }
            public string EMailAddress { get { return null; } }
            public bool Is2ShowPopup { get; }
            public bool IsSoundEnabled { get; }
            public bool IsMobileNotification { get { return false; } }
            public DateTime LastTriggerTime { get; }
            public string Parameter { get; }
            public string Sound { get; }
            public string Message { get { return Parameter ?? string.Empty; } }
            public DateTime EventDateTime { get { return LastTriggerTime; } }
            public bool Fired { get { return true; } }
            public bool IsDataBasedAlert { get { return true; } }
            public bool IsTimeBasedAlert { get { return false; } }

            public void DeleteAlert()
            {
                IsActive = false;
            }
        }
        #endregion
				
		#region API - Logging/Tracing functions
		
        public void Print(string format, params object[] args)
        {
            // Formats with CurrentUICulture, so under an en-US UI culture, Print("{0:N2}", 1234.5)
            // prints "1,234.50".
            Print(string.Format(System.Globalization.CultureInfo.CurrentUICulture, format, args));
        }
        public void Print(string message)
        {
            // Every Print overload logs under the category "Print" at Message level.
            LogInternal("Print", message, InfoLogLevel.Message);
           
        }
        public void Print(bool value)
        {
            // The typed overloads format with ToString(), so the output follows the current
            // culture.
            LogInternal("Print", value.ToString(), InfoLogLevel.Message);
        }
        public void Print(double value)
        {
            LogInternal("Print", value.ToString(), InfoLogLevel.Message);
        }
        public void Print(int value)
        {
            LogInternal("Print", value.ToString(), InfoLogLevel.Message);
        }
        public void Print(DateTime value)
        {
            LogInternal("Print", value.ToString(), InfoLogLevel.Message);
        }

        public void Print(object value)
        {
            // value must be non-null, since ToString is called on it.
            LogInternal("Print", value.ToString(), InfoLogLevel.Message);
        }

        /// <summary>
        /// Clears the output window of the scripts' messages.
        /// </summary>
        public void ClearTraceWindow()
        {
            ApiManager?.ClearTraceWindow();
        }

        public void Log(string message, InfoLogLevel logLevel)
        {
            // Logs under the fixed category "Log".
            LogInternal("Log", message, logLevel);
        }
        public void Log(string message, string category, InfoLogLevel logLevel)
        {
            // The category is passed to LogInternal as its first argument.
            LogInternal(category, message, logLevel);
        }

        #endregion

        #region API - Misc functions

        public int GetTimeAsInt(DateTime time)
        {
            // Packs hours, minutes and seconds into decimal digits: 14:05:09 becomes 140509.
            return (time.Hour * 10000) + (time.Minute * 100) + time.Second;
        }
        public int GetTimeAsInt(int hour, int minute, int second)
        {
            // Nothing checks the ranges. Hour 1, minute 75 gives 17500, which differs from 2:15
            // (21500).
            return (hour * 10000) + (minute * 100) + second;
        }

        public int GetDayAsInt(DateTime time)
        {
            // Year, month and day take separate decimal digit groups: year 1, month 2, day 3 gives
            // 10203. For years from 1 onward, the packed values sort in calendar order.
            return (time.Year * 10000) + (time.Month * 100) + time.Day;
        }
        public int GetDayAsInt(int year, int month, int day)
        {
            return (year * 10000) + (month * 100) + day;
        }
        #endregion

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Stops the unit (OnStop) and lets it release what it holds (OnDispose), once.
        /// </summary>
        public virtual void Dispose()
        {
            // Repeat calls return here. mStop is set before OnStop, so IsStoped is already true
            // inside OnStop unless the unit is initializing. Disposed turns true only after
            // OnStop, so it reads false during OnStop and true during OnDispose. If OnStop throws,
            // a later Dispose runs it again.
            if (mIsDisposed)
                return;
            mStop = true;
            OnStop();
            mIsDisposed = true;
            OnDispose();
        }
        #endregion

        #region ICloneable Members
        public virtual object Clone()
        {
            return null;
        }
        #endregion

        #region CloneAndChildren

        private ApiBase CloneAndChildren()
        {
            return null;
        }
        #endregion

        #region ToString

        public override string ToString()
        {
            // Returns DisplayName, which is "" unless GetDisplayName is overridden.
            return DisplayName;
        }

        #endregion

        #region Fields

        private bool mStopOnError = false;
        private bool mInitted;
        private bool mStop;
        /// <summary>
        /// Holds the exception type names that LogExceptionOnce has already logged.
        /// </summary>
        private HashSet<string> mExceptionsLogged = new HashSet<string>();

        #endregion

        #region sCaption

        /// <summary>
        /// Holds the raw value as set. Trimming and the fallback happen only in the Caption getter.
        /// </summary>
        private string mCaption = "";

        #endregion

        #region mIsDisposed

        private bool mIsDisposed = false;

        #endregion

        #region mTags

        /// <summary>
        /// Backing store for all tag calls. It uses the default case-sensitive string comparer, and
        /// no key is ever null.
        /// </summary>
        private Dictionary<string, string> mTags = new Dictionary<string, string>();

        #endregion
    }
}
