// Stand-in for the xAPI wrapper's codes (075 XTB): the trade operation and transaction codes and the chart
// periods, in minutes.
namespace xAPI.Codes
{
    public enum TRADE_OPERATION_CODE
    {
        BUY = 0,
        SELL = 1,
        BUY_LIMIT = 2,
        SELL_LIMIT = 3,
        BUY_STOP = 4,
        SELL_STOP = 5,
    }

    public enum TRADE_TRANSACTION_TYPE
    {
        ORDER_OPEN = 0,
        ORDER_CLOSE = 2,
        ORDER_MODIFY = 3,
        ORDER_DELETE = 4,
    }

    public enum PERIOD_CODE : long
    {
        PERIOD_M1 = 1,
        PERIOD_M5 = 5,
        PERIOD_M15 = 15,
        PERIOD_M30 = 30,
        PERIOD_H1 = 60,
        PERIOD_H4 = 240,
        PERIOD_D1 = 1440,
        PERIOD_W1 = 10080,
        PERIOD_MN1 = 43200,
    }
}
