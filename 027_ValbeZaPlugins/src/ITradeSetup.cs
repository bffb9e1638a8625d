/*
 * Holds one stop-and-target setup recorded for a trade and an order at a timestamp: the entry
 * strategy, size and average price, the initial, hard and soft stops with the strategy named for
 * each, three target slots with price, size and OrderState, halt and overrule flags and the
 * FixTick values. Apart from Id, nothing has a setter, so the values come in together through
 * SetValues.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITradeSetup
    {
        int Id { get; set; }
        int TradeId { get; }
        int OrderId { get; }
        DateTime Timestamp { get; }
        string EntryStrategy { get; }
        int PositionSize { get; }
        double AveragePrice { get; }
        string InitialStopStrategy { get; }
        double InitialStopPrice { get; }
        string HardStopStrategy { get; }
        double HardStopPrice { get; }
        string SoftStopStrategy { get; }
        double SoftStopPrice { get; }
        string TargetStrategy { get; }
        double Target1Price { get; }
        int Target1Size { get; }
        OrderState Target1State { get; }
        double Target2Price { get; }
        int Target2Size { get; }
        OrderState Target2State { get; }
        double Target3Price { get; }
        int Target3Size { get; }
        OrderState Target3State { get; }
        bool IsStopHalt { get; }
        bool IsSoftStopHalt { get; }
        bool OrderSizeOverruled { get; }
        bool TargetSizeOverruled { get; }
        double HardTrailtoBreakEvenAfterNRisksPrice { get; }
        int FixTickInitialStop { get; }
        int FixTickHardStop { get; }
        int FixTickSoftStop { get; }

        /// <summary>
        /// Takes every value from one TradeSetupParams, the same type that
        /// ITradingManager.AddChangeTradeSetup accepts.
        /// </summary>
        void SetValues(TradeSetupParams tradeSetupParams);
    }
}
