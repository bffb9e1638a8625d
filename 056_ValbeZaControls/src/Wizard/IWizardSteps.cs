namespace ValbeZa.Controls.Wizard
{
    /// <summary>
    /// Moves between steps. Each call gets the current step object and its index.
    /// </summary>
    public interface IWizardSteps
    {
        IWizardStep Previos(IWizardStep current, int currentStep);

        IWizardStep Next(IWizardStep current, int currentStep);

        void Finish(IWizardStep current, int currentStep);

        void Cancel(IWizardStep current, int currentStep);
    }
}
