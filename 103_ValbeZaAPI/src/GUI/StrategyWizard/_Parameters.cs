/*
 * Settings bags for the strategy wizard. StrategyParameters carries the name and the input list
 * that GeneralControl binds to its grid and hands to the templater. ConvertStrategyParameters
 * carries the name and converted script for the convert dialog.
 */
using System.Collections.Generic;
using ValbeZa.API.GUI.IndicatorWizard;

namespace ValbeZa.API.GUI.StrategyWizard
{
    internal sealed class StrategyParameters : IWizardParameters
    {
        #region Implementation of IWizardParameters

        public string Name { get; set; }

        public string Description { get; set; }

        public bool CalculateOnBarClose { get; set; }

        /// <summary>
        /// A null list passes Helper.CheckInputParameters, which treats it as empty.
        /// </summary>
        public List<InputParameter> InputParameters { get; set; }


        #endregion
    }

    internal sealed class ConvertStrategyParameters : IWizardParameters
    {

        #region Implementation of IWizardParameters

        public string Name { get; set; }

        public string Script { get; set; }

        #endregion
    }
}
