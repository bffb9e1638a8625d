/*
 * Defines an entry escort that holds a set of user-editable input parameters and answers the base
 * class's queries with fixed values or with those parameters. The per-bar hooks OnInit,
 * OnCalculate, PerformBarUpdate and SetOccured change no state here, so PerformBarUpdate reports
 * success on each bar without computing anything. The three role queries map onto the flag
 * properties: entry onto IsEntrySignal, add-and-reduce onto IsAddAndReduceSignal and reversal onto
 * IsAutomatedEntry. CloneEscort copies every input parameter into a fresh instance so the settings
 * survive a timeframe switch.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Custom;
using ValmeTor.Base;

namespace ValmeTor.EntryEscorts
{
    /// <summary>
    /// EntryEscort Entry_JoJo
    /// </summary>    
	public class Entry_JoJo : EntryBase
	{
		/// <summary>
		/// Backing field for Direction, read and written only through that property, including when
		/// CloneEscort copies it.
		/// </summary>
		private Directions direction;
		/// <summary>
		/// Backing field for LastMove, read and written only through that property.
		/// </summary>
		private CorrectionBarTypes lastMove;

		#region Private Methods

		/// <summary>
		/// Initializes module.
		/// </summary>
		///
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
		{
		}

		/// <summary>
		/// Order's calculation before bar's closing.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCalculate()
		{
		}
        #endregion

        /// <summary>
        /// Perform the calculations
        ///
        //  This function will called be every single bar. Your programming logic regarding entries should be done here.
        //  
        //  Calculations only performed for full bars
        //
        ///
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool PerformBarUpdate()
        {
            // Returns true for every bar, so the bar counts as processed even though nothing is
            // calculated.
            return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InitializeParameters(object parent)
		{
			// The parent argument is never read, so any value, null included, gives true and lets
			// initialization continue.
			return true;
		}

		#region Optional Overrides

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsHighQuality()
		{
			// Always reports high quality, whatever the parameters are.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetQualityCounter()
		{
			// The counter is fixed at 0 and never grows.
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsEntryEscort()
		{
			// The entry role follows the IsEntrySignal flag directly.
			return IsEntrySignal;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsAddAndReduceEscort()
		{
			// The add-and-reduce role follows the IsAddAndReduceSignal flag directly.
			return IsAddAndReduceSignal;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsReversalEscort()
		{
			// The reversal role is tied to IsAutomatedEntry rather than to a flag of its own, so
			// setting that flag also marks this escort as a reversal escort.
			return IsAutomatedEntry;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetMinimumBars()
		{
			// Fixed at 5 whatever the parameters are, so raising AfterFallingRisingBars or the
			// retracement counts does not raise this minimum.
			return 5;
		}
        #endregion
        #region Base Method Overrides

        /// <summary>
        /// The occured value is ignored and nothing is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetOccured(int occured)
		{
		}

        /// <summary>
        /// Helper function that will clone this instance.
        /// This is used to backup the escort when swiching timeframes.
        /// After switch, the settings will be restored 
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object CloneEscort()
        {
            // Each of the eleven input properties is copied into the new instance. Direction and
            // LastMove go through their setters into the new backing fields. Occured is get-only
            // and is not copied. Any input property added later must also be added here, or its
            // value is lost on a timeframe switch.
            return new Entry_JoJo
            {
                CurrBarFullRetracement = CurrBarFullRetracement,
                PrevSolidBarRetracement = PrevSolidBarRetracement,
                PrevWideBarRetracement = PrevWideBarRetracement,
                EntryAgainstTheReferenceMarket = EntryAgainstTheReferenceMarket,
                Direction = Direction,
                LastMove = LastMove,
                AfterFallingRisingBars = AfterFallingRisingBars,
                IsEntrySignal = IsEntrySignal,
                IsAddAndReduceSignal = IsAddAndReduceSignal,
                IsAutomatedEntry = IsAutomatedEntry,
                ShowAll = ShowAll,
            };
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hidden from the property grid and left out of XML serialization. The getter always
        /// returns null, so callers must cope with a null series.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Occured
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [InputParameter]
        [Description("")]
        public bool CurrBarFullRetracement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [InputParameter]
        [Description("")]
        public int PrevSolidBarRetracement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [InputParameter]
        [Description("")]
        public int PrevWideBarRetracement
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [InputParameter]
        [Description("")]
        public bool EntryAgainstTheReferenceMarket
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [InputParameter]
        [Description("")]
        public Directions Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return direction; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { direction = value; }
        }

        [InputParameter]
        [Description("")]
        public CorrectionBarTypes LastMove
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lastMove; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { lastMove = value; }
        }

        [InputParameter]
        [Description("")]
        public int AfterFallingRisingBars
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Read by IsEntryEscort.
        /// </summary>
        [InputParameter]
        [Description("If true, this signal will be used as a entry signal")]
        public bool IsEntrySignal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Read by IsAddAndReduceEscort.
        /// </summary>
        [Description("If true, this signal will be used to increase the postion size of the current trade ")]
        [InputParameter]
        public bool IsAddAndReduceSignal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Read by IsReversalEscort, so this flag controls the reversal role.
        /// </summary>
        [Description("If true, this signal will be used to increase the postion size of the current trade ")]
        [InputParameter]
        public bool IsAutomatedEntry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

		[Description("")]
        [InputParameter]
        public bool ShowAll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Properties start at their type defaults (false, 0 or the enum's default) until they are
        /// set or copied by CloneEscort.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Entry_JoJo() : base()
        {

        }
        #endregion
    }
}
