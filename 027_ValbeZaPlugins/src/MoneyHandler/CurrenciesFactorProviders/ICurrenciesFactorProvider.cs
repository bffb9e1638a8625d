/*
 * Returns the decimal factor between a base and a target currency.
 */
namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders
{
    public interface ICurrenciesFactorProvider
    {
        decimal GetFactor(Currencies baseCurrency, Currencies targetCurrency);
    }
}
