/*
 * Fetches the current day's rates as CSV from a Yahoo Finance address and reads each row with
 * CsvHelper. Each rate that parses is turned into a per-USD factor, and rows for unknown
 * currencies or with rates that fail to parse are skipped.
 */
using System;
using System.Globalization;
using System.IO;

using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

using CsvHelper.Configuration;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public sealed class YahooCurrenciesFactorsLoader : CurrenciesFactorsLoaderBase
    {
        public string Address { get; set; } = "https://finance.yahoo.com/connection/currency-converter-cache";

        protected override CurrenciesFactorsPer1UnitInUsd ParseResponse(string responseString)
        {
            var stream = new StringReader(responseString);
            var csv = new CsvHelper.CsvReader(stream, CsvConfiguration());

            var convertedFactors = new CurrenciesFactorsPer1UnitInUsd();
            decimal factor;

            while (csv.Read())
            {
                var record = csv.GetRecord<YahooCurrenciesFactorsHistoricalRecord>();
                // The first three characters of the symbol name the currency; a symbol shorter
                // than three characters throws and fails the whole parse.
                var name = record.Symbol.Substring(0, 3);
                if (!Enum.TryParse(name, true, out Currencies currency) || currency == Currencies.Unknown)
                    continue;

                // Only digits and one decimal point are accepted, so a rate with a sign, a
                // thousands separator or an exponent causes its row to be skipped.
                if (!decimal.TryParse(record.Rate,
                    NumberStyles.AllowDecimalPoint, NumberFormatInfo.InvariantInfo, out factor))
                    continue;

                // A rate of 1.25 gives 0.8. A rate of zero parses but throws on this division.
                convertedFactors[currency] = Math.Round(1.0m / factor, 8);
            }
            
            return convertedFactors;
        }

        protected override Uri GenerateUrl()
        {
            // DateTime.Today has Local kind, so this is local midnight expressed as Unix seconds.
            var now = new DateTimeOffset(DateTime.Today).ToUnixTimeSeconds();
            string currencies = GenerateCurrenciesList();

            string url = Address + "?date=" + now
                        + "&pair=" + currencies + "&format=csv";

            return new Uri(url);
        }

        private static CsvConfiguration CsvConfiguration()
        {
            // Setting BadDataFound and MissingFieldFound to null makes CsvHelper pass over
            // malformed fields and short rows instead of throwing. The header row maps the columns
            // to the record's properties.
            var csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                BadDataFound = null, 
                HasHeaderRecord = true,
                MissingFieldFound = null,
                TrimOptions = TrimOptions.Trim,
                IgnoreBlankLines = true
            };
            
            return csvConfiguration;
        }
    }
}
