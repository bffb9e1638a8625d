/*
 * Declares the shared settings and overridable hooks of an escort indicator: strategy names,
 * reset, cloning, parameter setup and an execution check. In this base, the virtual hooks do
 * nothing or return null or true. The non-virtual PreferenceManager getter returns null.
 * ExecutionSound, SendExecutionMail and OrderMode are the only properties backed by fields, so
 * they are the only values that come back through their getters after being set. IsCopy,
 * ProcessingBarIndex, Time and Is2Initialize ignore assignments and return fixed values.
 */
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValmeTor.PreferenceManager;
using ValbeZa.Plugins.TypeConverters;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.API;
using System.Runtime.CompilerServices;
using ValmeTor.Base.Indicators;

namespace ValmeTor.Base
{
    /// <summary>
    /// Abstract base for trade helpers. Subclasses get the indicator plumbing from
    /// ValmeTorIndicator and override the virtual hooks below to implement IEscortBase.
    /// </summary>
    public abstract class EscortBase : ValmeTorIndicator, IEscortBase
    {
        /// <summary>
        /// Starts false; it is protected so subclasses can read and set it, and no code here
        /// changes it.
        /// </summary>
        protected bool isSetupPerformed = false;

        private int _allowedReserveCircuitBreakerTriggerPerDay = 0;

        private ITimeSeries _lastTransCheck = null;
        bool _loggedPrefManFaliure = false;
		protected string					strategyName;
		protected string					techStrategyName;
		

		public ScriptedCondition scriptedCondition;

        private string _orderModeDisplayText;
        private bool _isOrderModeDefault;
        private OrderMode _orderMode;
        private bool _sendMail;
        private string _executionSound;

        protected string _analyzerSession;
        /// <summary>
        /// Receives an analyzer session string; the base body ignores it and leaves
        /// _analyzerSession unassigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CheckExecutionAction (string analyzerSession)
		{

		}


		/// <summary>
		/// Returns true whatever parent is passed, null included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual bool InitializeParameters(object parent)
		{

			return true;

		}

		/// <summary>
		/// The base returns null, so cloning through an escort that does not override this yields
		/// no copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object CloneEscort ()
		{
            return null;
		}

        /// <summary>
        /// Not virtual, so subclasses cannot replace it; the getter returns null.
        /// </summary>
        public IPreferenceManager PreferenceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return null;

            }


        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Reset ()
		{

		}

		/// <summary>
		/// None of these four name accessors touch strategyName or techStrategyName. The getters
		/// return null and the setters discard name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetStrategyName()
		{

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetStrategyName(string name)
        {

		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetTechStrategyName(string name)
        {
			
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetTechStrategyName()
        {

			return null;
		}

		#region Properties

		
		public bool IsCopy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { }
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
        }
		/// <summary>
		/// XmlIgnore keeps it out of XML serialization and Browsable(false) hides it from property
		/// grids; read-only, returning null.
		/// </summary>
		[XmlIgnore][Browsable(false)]
		public string Name
        {
			
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
        }

		[XmlIgnore][Browsable(false)]
		public int ProcessingBarIndex
        {
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return 0; }
        }
		
		[XmlIgnore][Browsable(false)]
		public ITimeSeries Time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { }
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
        }

		
		/// <summary>
		/// Getter returns true whatever was last assigned.
		/// </summary>
		[XmlIgnore][Browsable(false)]
		public bool Is2Initialize
        {
			
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { }
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
        }

		/// <summary>
		/// The sound is picked from a list through SoundsListConverter; null when none is picked.
		/// </summary>
		[CategoryGeneral]
		[TypeConverter(typeof(SoundsListConverter))]
		public string ExecutionSound
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return _executionSound; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _executionSound = value; }
        }

		/// <summary>
		/// Backed by _sendMail, so it reads false until set.
		/// </summary>
		[CategoryGeneral]
		public bool SendExecutionMail
        {
			
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _sendMail = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return _sendMail; }
        }

		/// <summary>
		/// How the escort's orders are placed (live, synthetic or dynamic).
		/// </summary>
		[CategoryGeneral, TypeConverter(typeof(OrderModeConverter))]
		public OrderMode OrderMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
				// Stored as given, without checks; before the first assignment the field holds the
				// enum's default value.
				_orderMode = value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _orderMode;
            }
        }
			
		#endregion
	}
}
