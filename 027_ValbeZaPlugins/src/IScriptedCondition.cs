/*
 * Pairs a settable trade direction and price with recalculate and reset calls.
 */
namespace ValbeZa.Plugins
{
    public interface IScriptedCondition
    {
        PositionType TradeDirection { get; set; }
        double TradePrice { get; set; }
        bool OverridePreviousStop { get; }

        void Recalculate();
        void Reset();
    }
}
