/*
 * Contract for one wizard page: validation, finish and cancel permissions, position flags and
 * display text.
 */
namespace ValbeZa.Controls.Wizard
{
    public interface IWizardStep
    {
        bool IsValid();

        bool AllowFinish { get; }

        bool AllowCancel { get; }

        bool IsFisrt { get; }

        bool IsLast { get; }

        string NameS { get; }

        string Title { get; }

        string Description { get; }
    }
}
