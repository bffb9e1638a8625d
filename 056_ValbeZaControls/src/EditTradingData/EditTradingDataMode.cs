/*
 * Flags choosing which trading data may be edited; each value is a power of two.
 */
namespace ValbeZa.Controls.EditTradingData
{
    [System.Flags]
    public enum EditTradingDataMode
    {
        EditPL = 2,
        EditCommission = 4,
        EditAll = 8,
    }
}
