/*
 * Holds what the condition wizard collects: a name and description, a priority, several flags, and
 * lists of input and plot parameters.
 */
using System.Collections.Generic;
using ValbeZa.API.GUI.IndicatorWizard;

namespace ValbeZa.API.GUI.ConditionWizard
{
    internal sealed class ConditionParameters : ValbeZa.API.GUI.IndicatorWizard.IWizardParameters
    {
        /// <summary>
        /// Both lists start empty rather than null, so GetAndValidateParameters can Clear and Add
        /// on a new instance directly; the bool flags start false.
        /// </summary>
        public ConditionParameters()
        {
            InputParameters = new List<InputParameter>();
            PlotParams = new List<PlotsParam>();
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public ConditionPriority Priority { get; set; }
        public bool IsOverlay { get; set; }
        public bool CalculateOnBarClose { get; set; }
        public bool OverrulePreviousStopPrice { get; set; }
        public bool IsEntry { get; set; }
        public bool IsStop { get; set; }
        public bool IsTarget { get; set; }
        public List<InputParameter> InputParameters { get; set; }
        public List<PlotsParam> PlotParams { get; set; }
    }
}
