using System.Collections;
using ValbeZa.Plugins.Values;

namespace ValbeZa.Plugins.Statistics
{
    public static class StatisticProviderExt
    {
        /// <summary>
        /// The summary of the provider's results, made by its processor with its view type and trade filter; null
        /// while it has no results.
        /// </summary>
        public static StatisticResultSummary GetSummary(this IStatisticProvider provider)
        {
            var results = provider.GetResultSet();
            return results == null
                ? null
                : provider.CreateStatisticResultProcessor().GenerateSummary(results, provider.GetViewType(), provider.GetTradesFilter());
        }
    }

    /// <summary>
    /// The names of the money figures a trades group keeps in its ResultData.
    /// </summary>
    public static class NonPluginPerformanceStatisticInfo
    {
        public const string AveTradeProfit = "AveTradeProfit";
        public const string TotalProfit = "TotalProfit";
        public const string TotalFee = "TotalFee";
    }

    /// <summary>
    /// The run a provider's results come from.
    /// </summary>
    public sealed class Schedule
    {
        public Schedule(Portfolio portfolio)
        {
            Portfolio = portfolio;
        }

        public Portfolio Portfolio { get; }
    }

    /// <summary>
    /// The portfolio of a run: the account its money is counted in (null for none).
    /// </summary>
    public sealed class Portfolio
    {
        public Portfolio(Account account)
        {
            Account = account;
        }

        public Account Account { get; }
    }

    /// <summary>
    /// The account a run's money is counted in: its currency.
    /// </summary>
    public sealed class Account
    {
        public Account(Currencies currencyId)
        {
            CurrencyId = currencyId;
        }

        public Currencies CurrencyId { get; }
    }

    /// <summary>
    /// The number format for values in steps of a given size.
    /// </summary>
    public sealed class FormatResolver
    {
        public string Resolve(double step)
        {
            return "N" + Instrument.CalculateDigitsOnTickSize(step);
        }
    }

    /// <summary>
    /// The money format of a number format and a currency, in a currency style (the abbreviation is the one style).
    /// </summary>
    public sealed class CurrenciesResolver
    {
        public CurrencyFormat Resolve(string numberFormat, Currencies currency, CurrencyFormat style)
        {
            return new CurrencyFormat(numberFormat, currency);
        }
    }

    /// <summary>
    /// Formats money values: the number, then the currency's abbreviation.
    /// </summary>
    public sealed class CurrencyFormat
    {
        /// <summary>
        /// The style that names the currency by its abbreviation.
        /// </summary>
        public static readonly CurrencyFormat Abbreviation = new CurrencyFormat(null, null);

        private readonly string numberFormat;
        private readonly Currencies? currency;

        internal CurrencyFormat(string numberFormat, Currencies? currency)
        {
            this.numberFormat = numberFormat;
            this.currency = currency;
        }

        public string Format(DoubleType value)
        {
            return (value.Value.ToString(numberFormat) + " " + currency).TrimEnd();
        }
    }
}
