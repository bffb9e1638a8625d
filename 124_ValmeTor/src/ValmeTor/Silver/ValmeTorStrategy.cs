using ValbeZa.Custom;

namespace ValmeTor.Silver
{
    /// <summary>
    /// The ValmeTor strategy: the trades window starts it on an open trade (through the API manager and the strategy
    /// manager), and it then runs as that trade's strategy on the trade's instrument and time frame.
    /// </summary>
    public class ValmeTorStrategy : Strategy
    {
        public override bool IsValmeTor => true;

        /// <summary>
        /// The escorts' own rules (074's stop and target bases) are what move the trade's orders; the strategy adds none.
        /// </summary>
        protected override void OnCalculate()
        {
        }
    }
}
