using System.IO;
using ValbeZa.Plugins;
using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders;
using Xunit;

namespace ValbeZa.Tests.ValbeZaPlugins
{
    public class CurrenciesFactorsCacheTests
    {
        [Fact]
        public void RatesComeFromTheFileCacheWhenTheServiceCannotBeReached()
        {
            var cacheFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "rates.cache");
            Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
            File.WriteAllText(cacheFile, "USD=1\nEUR=1.25\nJPY=0.0067\n");

            var fixer = new FixerCurrenciesFactorsLoader { Address = "http://127.0.0.1:1/api/" };
            using (var loader = new FileCachableCurrenciesFactorsLoader(fixer, cacheFile))
            {
                var factors = loader.LoadCurrenciesFactors();

                Assert.Equal(1.25m, factors[Currencies.EUR]);
                Assert.Equal(0.0067m, factors[Currencies.JPY]);
                Assert.Equal(0m, factors[Currencies.GBP]);
            }
        }
    }
}
