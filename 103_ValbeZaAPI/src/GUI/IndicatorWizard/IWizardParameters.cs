using System.Runtime.Versioning;

namespace ValbeZa.API.GUI.IndicatorWizard
{
	/// <summary>
	/// Wizard parameters interface
	/// </summary>
	public interface IWizardParameters
	{
        /// <summary>
        /// Indicator/strategy name
        /// </summary>
        string Name { get; }
	}
}
