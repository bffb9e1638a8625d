/*
 * Makes the base calculator produce plain Position objects, each created fresh and tied to the
 * calculator's Manager.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class PositionCalculator4Positions : PositionCalculator<Position>
    {
        public PositionCalculator4Positions(ITradingManager manager) : base(manager)
        {
        }

        protected override Position CreatePositionInstanse()
        {
            return new Position(Manager);
        }
    }
}
