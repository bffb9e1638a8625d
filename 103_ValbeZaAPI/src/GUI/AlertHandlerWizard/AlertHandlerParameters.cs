/*
 * Carries the name and description that an alert handler wizard returns as its IWizardParameters.
 */
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.CommonResources;
using ValbeZa.Helper;

namespace ValbeZa.API.GUI.AlertHandlerWizard
{
    public class AlertHandlerParameters : IWizardParameters
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
