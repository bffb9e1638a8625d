/*
 * Base step control whose virtual members give defaults for subclasses to override. By default a
 * step is valid, allows finish and cancel, and is neither first nor last, and its name, title and
 * description are null.
 */
namespace ValbeZa.Controls.Wizard
{
    public class WizardStep : ValbeZa.Plugins.AlroniaBaseUserControl, IWizardStep
    {
        public virtual bool IsValid()
        {
            return true;
        }

        public virtual bool AllowFinish { get { return true; } }
        public virtual bool AllowCancel { get { return true; } }

        public virtual bool IsFisrt { get { return false; } }
        public virtual bool IsLast { get { return false; } }
        public virtual string NameS { get { return null; } }
        public virtual string Title { get { return null; } }
        public virtual string Description { get { return null; } }
    }
}
