/*
 * Profit and loss unit, explicitly numbered: amount 0, percent 1, risk 2, ticks 3.
 */
namespace ValbeZa.Plugins
{
    public enum ProfitLossOption
    {
        Amount = 0,
        Percent = 1,
        Risk = 2,
        Ticks = 3
    }
}
