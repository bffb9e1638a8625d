#region Using Directives
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using System.Xml.Serialization;
using ValmeTor.Base.Indicators;
using ValbeZa.Helper;

#endregion

namespace ValmeTor.Base {
    /// <summary>
    /// Profitstrategy implentation.
    /// </summary>
    public class TargetBase : EscortBase, ITargetBase {
		/// <summary>
		/// This stays false here; IsFixTarget does not read it.
		/// </summary>
		protected bool _isFixTarget = false;
		protected int baseRemainingLevels = 0; 
        /// <summary>
        /// This is not created here, so it is null until something assigns it.
        /// </summary>
        protected ArrayList movingTargetList;
        /// <summary>
        /// The target levels (price, name) in force and those taken out of force.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, string>> ActiveTargets { get; set; } = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, string>>();
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, string>> DeactivatedTargets { get; set; } = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, string>>();
        #region Methods

        #region ValbeZa methods
        /// <summary>
        /// Initialize
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            
        }

        /// <summary>
        /// Main calculation method for indicator
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCalculate()
        {
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTechStrategyName()
        {
            return null;
            
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
        }

        #endregion

        /// <summary>
        /// initialize all parameters, when the strategy is created
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CalculateWithTargetDistance()
        {
            // By default targets are calculated with a target distance; subclasses override this
            // to opt out.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual int GetProfitPercentageTarget1()
        {
			// Each of the three profit percentage hooks returns 0 unless a subclass overrides it.
			return 0;
        }
        /// <summary>
        /// Profit amount in RMultiple
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual int GetProfitPercentageTarget2()
        {
			return 0;
        }
        /// <summary>
        /// Profit amount in RMultiple
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual int GetProfitPercentageTarget3()
        {
			return 0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Validate()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual int GetRemainingLevels(Setup setup)
        {
			// This returns 0 remaining levels for any setup.
			return 0;
        }

        /// <summary>
        /// internal: function for removing targets and adding targets
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="targetFeeder"></param>
        /// <param name="ignoreTradeDirection"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MEReCalcListAndLimits(Setup setup, TargetFeeder targetFeeder, bool ignoreTradeDirection) {
		}
        /// <summary>
        ///  internal: this is the main function for recalculating targets considering distance, entry price and so on... note: the respective strategies are responsible for initial target calculations
        /// </summary>
        /// <param name="maxItems"></param>
        /// <param name="remainingLevels"></param>
        /// <param name="tickSize"></param>
        /// <param name="targetFeeder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalcTargetList(int maxItems, int remainingLevels, double tickSize, TargetFeeder targetFeeder) {
		}

        /// <summary>
        /// outside function to add targets to setups --> this is just to start the ReCalculation process
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="preferenceManager"></param>
        /// <param name="targetFeeder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RetrieveTargets(Setup setup, IPreferenceManager preferenceManager, TargetFeeder targetFeeder) {
            GetTargets(setup, preferenceManager, targetFeeder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessTargets(Setup setup, IPreferenceManager preferenceManager, TargetFeeder targetFeeder) {
        }

        /// <summary>
        /// This function is needed for GUI and preferencemanger
        /// </summary>
        /// <param name="positionSize"></param>
        /// <param name="resultForMaxItems"></param>
        /// <param name="remainingLevels"></param>
        /// <param name="preferenceManager"></param>
        /// <param name="instrumentType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CalculateTargetSizeForOneTarget(int positionSize, int resultForMaxItems, int remainingLevels, IPreferenceManager preferenceManager, InstrumentType instrumentType) {
			// This returns 0 for any position size, so no per-target size comes out of this path.
			return 0;
        }

        /// <summary>
        /// This function is needed for internal calculation.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="remainingLevels"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double CountTargetOrder(double i, int remainingLevels) {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool AdaptTargetToMarketVolatility(Setup setup, TargetFeeder targetFeeder, IPreferenceManager preferenceManager) {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CalculateTargetSizes(Setup setup, TargetFeeder targetFeeder, IPreferenceManager preferenceManager, int profitPercentageTarget1, int profitPercentageTarget2, int profitPercentageTarget3) {
            // This always reports success, whatever percentages are passed.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void GetTargets(Setup setup, IPreferenceManager preferenceManager, TargetFeeder targetFeeder) {
		}

        /// <summary>
        /// Is a special Movingtarget
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool IsMovingTarget()
        {
            // Targets are not moving targets unless a subclass overrides this.
            return false;
        }

        #region Private Methods
        #region Distances
        /// <summary>
        /// function to adapt the targets according to tickSize
        /// </summary>
        /// <param name="tradeDirection"></param>
        /// <param name="tf"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void AdjustTargetPrice(TradeDirection tradeDirection, TargetFeeder tf)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList MEReAdjustTargetPrice(ArrayList targetPriceList, TradeDirection tradeDirection, double minTargetPrice, double maxTargetPrice)
        {
            // This returns null, so callers must not iterate the result unchecked.
            return null;
        }
        #endregion

        #region PivotSwingStops
        /// <summary>
        /// This function will add pivot stop targets, considering the given distances
        /// </summary>
        /// <param name="levels"></param>
        /// <param name="setup"></param>
        /// <param name="preferenceManager"></param>
        /// <param name="targetFeeder"></param>
        /// <param name="minDistanceFirstTarget"></param>
        /// <param name="minDistanceBetweenTargets"></param>
        /// <param name="targetList"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RetrievePivotTargets(int levels, Setup setup, IPreferenceManager preferenceManager, TargetFeeder targetFeeder, double minDistanceFirstTarget, double minDistanceBetweenTargets, ArrayList targetList) {
            // Long: the swing highs above the entry, nearest first; short: the swing lows below it.
            double sign = targetFeeder.tradeDirection == TradeDirection.Sell ? -1 : 1;
            var swings = sign > 0 ? targetFeeder.swingHandler.swingsHigh : targetFeeder.swingHandler.swingsLow;
            double next = targetFeeder.entryPrice + sign * minDistanceFirstTarget;
            foreach (var price in swings.Select(s => s.Value).OrderBy(v => sign * v))
            {
                if (targetList.Count == levels)
                    break;
                if (sign * price < sign * next)
                    continue;
                targetList.Add(price);
                next = price + sign * minDistanceBetweenTargets;
            }
        }
        #endregion


        /// <summary>
        /// internal function to clear targetList and TargetFeeder
        /// </summary>
        /// <param name="targetFeeder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ResetTargetStructure(TargetFeeder targetFeeder) {
		}

        #endregion

   
        #region Properties
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return GetType().Name;
        }
        /// <summary>
        /// Set all parameters which are not accessible for the user directly. This could be e.g. the timeframe, target tickdistances and instrument related distance computations
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetUp(StrategyFeeder stratFeeder)
		{
		}

        /// <summary>
        /// Identifies if the target is a fixed target or a relative one. This is important for plausibility validation during stop calculation. E.g. a stop calcualted by ATRDistance (-> Relative Value) will never interfere with the stop.
        /// </summary>
        public bool IsFixTarget {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				// This always reports a fixed target, regardless of the _isFixTarget field.
				return true;
			}
		}
        #endregion
    }
    #endregion
}
