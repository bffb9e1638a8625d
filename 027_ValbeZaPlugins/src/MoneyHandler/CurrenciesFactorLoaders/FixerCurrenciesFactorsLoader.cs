/*
 * Fetches the current day's USD-based rates from the fixer.io JSON API and inverts each one into
 * the dollar value of one unit of that currency.
 */
using System;

using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public sealed class FixerCurrenciesFactorsLoader : CurrenciesFactorsLoaderBase
    {
        public string Address { get; set; } = "https://data.fixer.io/api/";

        protected override CurrenciesFactorsPer1UnitInUsd ParseResponse(string response)
        {
            var deserializedResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<FixerIoHistoricalResponse>(response);

            var factors = new CurrenciesFactorsPer1UnitInUsd();
            
            foreach (var entry in deserializedResponse.Rates)
            {
                // Codes missing from Currencies are skipped, and their factors stay
                // at zero.
                if (!Enum.TryParse(entry.Key, true, out Currencies currency) || currency == Currencies.Unknown)
                    continue;
                
                // The API quotes units per dollar, so the inverse gives dollars per unit: a rate
                // of 0.8 gives 1.25. A zero rate throws here, and the base loader turns that into
                // a null or error result.
                factors[currency] = Math.Round(1.0m / entry.Value, 8);
            }
            
            return factors;
        }

        protected override Uri GenerateUrl()
        {
            var today = DateTime.Today;

            var month = today.Month.ToString();
            // Month and day are zero-padded, so month 3 becomes 03, which gives the year-month-day
            // path form the endpoint expects.
            if (month.Length == 1)
                month = "0" + month;

            var day = today.Day.ToString();
            if (day.Length == 1)
                day = "0" + day;
            
            //https://data.fixer.io/api/2013-12-24
            var todayString = today.Year + "-" + month + "-" + day;
            
            // Asks only for the currencies in GenerateCurrenciesList, quoted against USD as the
            // base.
            return new Uri(Address + todayString + "?access_key=YOUR_FIXER_ACCESS_KEY&base=USD&symbols=" + GenerateCurrenciesList());
        }
    }
}
