using System.Windows.Forms;

namespace ValbeZa.API.GUI.IndicatorWizard
{
    /// <summary>
    /// The convert step's wizard state; OK closes the form that shows the step.
    /// </summary>
    public partial class ConvertControl
    {
        private readonly IWizardParameters Parameters = new ConvertIndicatorParameters();

        private DialogResult DialogResult { set { if (ParentForm != null) ParentForm.DialogResult = value; } }

        private void Close() { ParentForm?.Close(); }
    }
}

namespace ValbeZa.API.GUI.StrategyWizard
{
    /// <summary>
    /// The convert step's wizard state; OK closes the form that shows the step.
    /// </summary>
    public partial class ConvertControl
    {
        private readonly IndicatorWizard.IWizardParameters Parameters = new ConvertStrategyParameters();

        private DialogResult DialogResult { set { if (ParentForm != null) ParentForm.DialogResult = value; } }

        private void Close() { ParentForm?.Close(); }
    }
}
