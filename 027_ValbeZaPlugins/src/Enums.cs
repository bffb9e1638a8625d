/*
 * Shared enumerations of the plugin API. Those marked Flags use powers of two, so their values
 * combine with bitwise OR. Members with explicit numbers keep those numbers. Members without one
 * count up from zero in declaration order, so inserting such a member shifts the value of every
 * later member.
 */
namespace ValbeZa.Plugins
{
public enum RequestStatus
{
OK,
Timeout,
Error,
}
public enum SaveStrategyReason
{
Normal,
BrokerDisconnected,
ApplicationClosing,
}
public enum SetupType
{
Escort,
Manual,
Scann,
ScriptedCondition,
Entry,
Stop,
}
public enum SignalType
{
/// <summary>
/// Short and Long are -1 and +1 around None = 0, so the sign of the value gives the direction.
/// </summary>
Short = -1,
None = 0,
Long = 1,
}
public enum StrategiesRecoverMode
{
Default,
StrategiesWithActiveTrading,
AllStrategies,
}
public enum StrategyBackgroundKind
{
Default,
Force,
}
[System.FlagsAttribute()]
public enum StrategyTradingOptions
{
None = 0,
SupportMultiInstruments = 1,
/// <summary>
/// Default equals SupportMultiInstruments (both 1), so the two cannot be told apart at run time.
/// </summary>
Default = 1,
}
public enum StringHorizontalAlignment
{
Left = 0,
Center = 1,
Right = 2,
}
public enum StringVerticalAlignment
{
Top = 0,
Center = 1,
Bottom = 2,
}
[System.FlagsAttribute()]
public enum SubscribeType
{
None = 0,
Level1 = 1,
Level2 = 2,
TimeAndSales = 4,
PriceHistogram = 8,
Options = 16,
/// <summary>
/// -1 has every bit set, so All includes each flag above.
/// </summary>
All = -1,
}
public enum SupportEmailType
{
Typical,
QlmProducts,
Feedback,
UnhandledException,
DataPrivacyPolicy,
Sales,
Training,
Webinar,
}
public enum SyntheticOrdersProcessMode
{
MarketOnTouch,
Submit,
}
[System.FlagsAttribute()]
public enum TABrowsableContext
{
None = 0,
Input = 1,
Chart = 2,
Analyzer = 4,
Scripting = 8,
PriceActionLab = 16,
/// <summary>
/// 2147483647 is int.MaxValue, which sets every bit except the sign bit, so All covers each flag
/// from 1 to 16.
/// </summary>
All = 2147483647,
}
public enum TAStateType
{
Indicator,
Strategy,
Column,
Scann,
AlertHandler,
ScriptedCondition,
Unknown,
}
public enum TextPosition
{
BottomLeft,
BottomRight,
Center,
TopLeft,
TopRight,
BottomCenter,
}
public enum TimeInForce
{
/// <summary>
/// These values run 1 to 4, while TimeInForces uses the flags 1, 2, 4 and 8. Casting between the
/// two mislabels values: Gtc = 3 becomes Day | Gtd, and Ioc = 4 becomes Gtc.
/// </summary>
Day = 1,
Gtd = 2,
Gtc = 3,
Ioc = 4,
}
[System.FlagsAttribute()]
public enum TimeInForces
{
None = 0,
Day = 1,
Gtd = 2,
Gtc = 4,
Ioc = 8,
}
public enum ToolbarItemStyle
{
Default,
Image,
Text,
ImageAndText,
}
public enum TradeChangeAction
{
New,
Changed,
Closed,
}
public enum ValmeTorActivationMode
{
Chart,
Selection,
List,
}
/// <summary>
/// Amount, Percent and Ticks give the unit of a trade's figures; Total, Long and Short are flags of the
/// statistics' views (all trades, the long ones, the short ones), Both the long and the short view.
/// </summary>
public enum TradePerformanceViewType
{
Amount,
Percent,
Ticks,
Total = 4,
Long = 8,
Short = 16,
Both = Long | Short,
}
public enum TradingTradeType
{
Single,
Combo,
}
public enum TradeUpdateReason
{
Unspecified,
PositionUpdate,
Execution,
ManualEdit,
}
public enum TradeVisibility
{
Normal,
Ignore,
}
public enum TradingActions
{
/// <summary>
/// The numbers are explicit and out of declaration order (BuyAtAsk is 14, SellAtBid is 15), so the
/// number, not the position, identifies an action; a new member needs an unused number.
/// </summary>
CancelLastOrder = 0,
CancelAllOrders = 1,
BuyMarket = 2,
BuyAtBid = 3,
BuyAtAsk = 14,
Buy_1Cent_Below_Bid = 4,
Buy_3Cent_Below_Bid = 5,
Buy_at_Ask_plus_1 = 6,
Buy_at_Ask_plus_3 = 7,
SellMarket = 8,
SellAtAsk = 9,
SellAtBid = 15,
Sell_1Cent_Above_Ask = 10,
Sell_3Cent_Above_Ask = 11,
Sell_at_Bid_Minus_1 = 12,
Sell_at_Bid_Minus_3 = 13,
BuyLimitAtAsk = 16,
SellLimitAtBid = 17,
FlattenTrade = 18,
ReverseTrade = 19,
}
public enum TradingPanelCollapsedStatus
{
Collapsed,
CollapsedWithOpenButton,
Expanded,
}
[System.FlagsAttribute()]
public enum TriggerOnPriceType
{
None = 0,
/// <summary>
/// Unknown is another name for None (0), and AskBid is Ask | Bid = 2 + 4 = 6.
/// </summary>
Unknown = None,
Last = 1,
Ask = 2,
Bid = 4,
AskBid = 6,
GreaterOrEqual = 8,
LessOrEqual = 16,
All = 2147483647,
}
public enum VideoConferenceEngine
{
Default,
LinkBit,
ChoopChat,
}
public enum WaitType
{
Candles,
ATRs,
Ticks,
Risks,
NONE,
}
public enum WatchComponentType
{
Basic,
Short,
PortfolioRealtimeMode,
PortfolioNotRealtimeMode,
Backtest,
SharedData,
}
[System.FlagsAttribute()]
public enum WatchComponentWorkspaceSaveSubItems
{
None = 0,
Instruments = 1,
Columns = 2,
All = 3,
}
public enum WindowState
{
Normal,
Minimized,
Maximized,
}
public enum ZigZagType
{
Percent,
Points,
ATRs,
}
}
