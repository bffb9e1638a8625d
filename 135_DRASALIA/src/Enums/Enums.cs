/*
 * Byte-backed enums for mouse targets, order actions, mouse modes and the live or history chart
 * mode.
 */
namespace DRASALIA.Enums
{
    public enum MouseAt : byte
    {
        None, ChangePrice, ChangeQuantity, ChangeType, ChangeMode, 
        /// <summary>
        /// EditLimit, EditStop and EditStrategy have explicit values that are not in listed order,
        /// and no member has the value 8.
        /// </summary>
        Cancel, Confirm, EditPrice, EditLimit = 10, EditStop = 16, EditStrategy = 9,
        /// <summary>
        /// Members without an explicit value count on from the last explicit one, so Properties is
        /// 12, ChangeOptionType is 15, FractionalQuantity is 18 and Panel is 19.
        /// </summary>
        ChangeHitTrigger = 11, Properties, ChangeOptionStrike, ChangeOptionExpiry, ChangeOptionType,
        ToggleGroup = 17, FractionalQuantity, Panel
    }

    public enum ActionType : byte
    {
        /// <summary>
        /// Implicitly numbered 0 to 14 in listed order, so reordering members changes their numeric
        /// values.
        /// </summary>
        Cancel, Confirm, ChangeQuantity, ChangeType, ChangeMode, PriceChanging, PriceChanged,
        ChangeStrategy, ChangeLimitPrice, ChangeHitTrigger, Properties, OptionStrikeChanged,
        OptionStrikeChanging, OptionExpiryChanged, OptionTypeChanged
    }

    public enum MouseMode : byte
    {
        None, Selected, Up, Drag, Move, Increase, Pending
    }

    /// <summary>
    /// Whether the chart shows live data.
    /// </summary>
    public enum ChartMode : byte
    {
        Live, History
    }
}
