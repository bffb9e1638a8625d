/*
 * A TargetBase escort whose overridden init and calculate hooks are both empty.
 */
using ValmeTor.Base;

namespace ValmeTor.TargetEscorts
{
    public class Target_NoTarget : TargetBase
    {
        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        public override object CloneEscort()
        {
            // The class declares no fields of its own, so cloning just returns a new instance.
            return new Target_NoTarget();
        }
    }
}
