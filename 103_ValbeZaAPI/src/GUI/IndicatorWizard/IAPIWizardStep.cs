using System.Runtime.Versioning;
using ValbeZa.Controls.Wizard;

namespace ValbeZa.API.GUI.IndicatorWizard
{
	/// <summary>
	/// API Wizard step interface
	/// </summary>
    public interface IAPIWizardStep : IWizardStep
    {
        /// <summary>
        /// Gets wizard creation parameters object
        /// </summary>
        /// <returns>Wizard parameters object</returns>
        IWizardParameters GetParameters();
    }
}
