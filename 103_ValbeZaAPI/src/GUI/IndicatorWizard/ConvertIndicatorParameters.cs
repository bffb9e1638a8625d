/*
 * Holds the name and converted script shared by the indicator convert dialog's handlers.
 */
namespace ValbeZa.API.GUI.IndicatorWizard
{
    internal sealed class ConvertIndicatorParameters : IWizardParameters
    {

        #region Implementation of IWizardParameters

        public string Name { get; set; }

        public string Script { get; set; }

        #endregion
    }
}
