/*
 * Settings of a backtest: counter trading, capital, slippage, trading breaks, commission, date
 * range, data source, currency, the end-of-run mode and the order-handling modes. The currency for
 * a given instrument comes from the GetCurrency method, beside the CurrencyMode property.
 * DayCancellationOfOrders is the only member with a setter, so it is the one value that can change
 * after the settings are handed out.
 */
using ValbeZa.Plugins.Orders;
using ValbeZa.Plugins.Utils;
using System;

namespace ValbeZa.Plugins.Backtesting
{
    public interface IBacktestingSettings
    {
        bool CounterTrading { get; }

        double BuyingPower { get; }

        double CashValue { get; }

        int Slippage { get; }

        bool EnableTradingBreaks { get; }

        ICommissionSettings Commission { get; }

        IDateTimeRange DateTimeRange { get; }

        BacktestingDataSourceType DataSourceType { get; }

        BacktestingCurrencyMode CurrencyMode { get; }

        Currencies GetCurrency(IInstrument instrument);

        BacktestingOpenTradeAtEndHandleMode OpenTradeAtEndHandleMode { get; }

        BacktestingOrdersHandlingMode OrdersHandlingMode { get; }

        IBacktestingAdvOrdersHandlingSettings AdvOrdersHandlingSettings { get; }

        DateTime DayCancellationOfOrders { get; set; }
    }
}
