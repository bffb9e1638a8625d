/*
 * Two trading modes; Paper comes first, so it is the default value zero.
 */
namespace ValbeZa.IBDatafeed
{
    enum TradingMode
    {
        Paper,
        Live
    }

}
