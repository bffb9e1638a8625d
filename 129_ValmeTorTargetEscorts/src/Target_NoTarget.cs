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
            // Returns null rather than a copy, so callers get no clone.
            return null;
        }
    }
}
