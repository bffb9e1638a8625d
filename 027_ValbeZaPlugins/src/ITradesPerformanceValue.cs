/*
 * Declares summary figures for a set of trades: commission, gross profit and gross loss at the
 * top, and under Currency the cumulative and average profit, largest winner and loser, average
 * ETD, MAE and MFE, drawdown and profit per month.
 */
namespace ValbeZa.Plugins
{
    public interface ITradesPerformanceValues
    {
        double CumProfit { get; }
        double AvgProfit { get; }

        double LargestLoser { get; }
        double LargestWinner { get; }
        
        double AvgEtd { get; }
        double AvgMae { get; }
        double AvgMfe { get; }

        double DrawDown { get; }
        double ProfitPerMonth { get; }
    }

    public interface ITradesPerformance
    {
        double Commission { get; }
        double GrossProfit { get; }
        double GrossLoss { get; }

        ITradesPerformanceValues Currency { get; }  
    }
}
