/*
 * Sets up to two profit targets at pivot levels, spaced in multiples of the trade's initial risk.
 * GetTargets takes the risk as the distance between the feeder's entry price and the setup's
 * initial stop, asks RetrievePivotTargets for two pivots with both minimum distances scaled by
 * that risk, and writes any pivots found into the feeder. The two percentage properties are
 * returned through the GetProfitPercentage overrides, while the other hooks return fixed values.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValmeTor.Base;

namespace ValmeTor.TargetEscorts
{
    /// <summary>
    /// Target escort for two pivot-based levels.
    /// </summary>
    public class Target_Pivot2Levels : TargetBase
    {
        #region Properties

        /// <summary>
        /// Measured in units of initial risk rather than price; GetTargets multiplies it by the
        /// entry-to-stop distance.
        /// </summary>
        [Description("minimum risks to the rirst target level")]
        [InputParameter]
        [XmlIgnore()]
        public double MinRisksToFirstTarget { get; set; }
        [Description("minimum risks between the following target Levels")]
        [InputParameter]
        [XmlIgnore()]
        public double MinRisksBetweenTargets { get; set; }
        [Description("Percentage of the profit which should be taken at this target level")]
        [InputParameter]
        [XmlIgnore()]
        public int ProfitPercentageTarget1 { get; set; }
        [Description("Percentage of the profit which should be taken at this target level")]
        [InputParameter]
        [XmlIgnore()]
        public int ProfitPercentageTarget2 { get; set; }
        #endregion

        #region Methods

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
            //Dummy Method
        }

        /// <summary>
        /// MemberwiseClone shares the list references, so both target lists are rebuilt to give the
        /// copy lists of its own; KeyValuePair is a struct, so the entries are copied by value.
        /// </summary>
        public override object CloneEscort()
        {
            //Target_Pivot2Levels DeepCopy
            Target_Pivot2Levels tmpCopy = (Target_Pivot2Levels)this.MemberwiseClone();

            //Deep Copy each List
            tmpCopy.ActiveTargets = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, string>>(this.ActiveTargets.ToArray());
            tmpCopy.DeactivatedTargets = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<double, string>>(this.DeactivatedTargets.ToArray());

            //return cloned object
            return tmpCopy;
        }

        protected override void GetTargets(Setup setup, IPreferenceManager perferenceManager, TargetFeeder targetFeeder)
        {
            // Two pivots, the first at least MinRisksToFirstTarget initial risks from the entry, the
            // second at least MinRisksBetweenTargets risks beyond it.
            double risk = System.Math.Abs(targetFeeder.entryPrice - setup.InitialStop);
            var targets = new System.Collections.ArrayList();
            RetrievePivotTargets(2, setup, perferenceManager, targetFeeder, MinRisksToFirstTarget * risk, MinRisksBetweenTargets * risk, targets);
            // When fewer than two pivots are returned, the missing target prices are not assigned
            // here.
            if (targets.Count > 0)
                targetFeeder.targetPrice1 = (double)targets[0];
            if (targets.Count > 1)
                targetFeeder.targetPrice2 = (double)targets[1];
        }
        protected override int GetRemainingLevels(Setup setup)
        {
            // Reports zero remaining levels for any setup.
            return 0;
        }
        protected override bool InitializeParameters(object parent, IPreferenceManager perferenceManager, string analyzerSession)
        {
            return true;
        }
        protected override int GetProfitPercentageTarget1()
        {
            return ProfitPercentageTarget1;
        }
        protected override int GetProfitPercentageTarget2()
        {
            return ProfitPercentageTarget2;
        }
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns><c>true</c> if ready to plot; otherwise, <c>false</c>.</returns>
        public override bool Validate()
        {
            return true;
        }

        #endregion
    }
}
