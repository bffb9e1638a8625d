namespace ValbeZa.Controls.Wizard
{
    /// <summary>
    /// Moves between steps. Each call gets the current step object and its index.
    /// </summary>
    public interface IWizardSteps
    {
        /// <summary>The step at the given index; null past the last step.</summary>
        IWizardStep this[int index] { get; }

        IWizardStep Previos(IWizardStep current, int currentStep);

        IWizardStep Next(IWizardStep current, int currentStep);

        void Finish(IWizardStep current, int currentStep);

        void Cancel(IWizardStep current, int currentStep);
    }
}
